/*
 * Simulates a match in a VR lab scene: it starts inside its box, lights once it is pulled out of
 * the box's bounds, and burns down until it is blown out, dunked in water or used up, then smokes
 * and deletes itself. Start registers the match as a LabObject in Lab3D's shared lists, and Update
 * pins its movement limits to the current scene each frame before running the burn logic.
 * Lab3D.FixPosition and FixVelocity are called last each frame, so they apply the limits set
 * earlier in that frame. DeleteLabObject removes the match and all its children from Lab3D's
 * shared state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;
using UnityEngine.Events;
using Valve.VR;
using UnityEngine.SceneManagement;

public partial class _HuoChai_S : MonoBehaviour
{
	/// <summary>
	/// The flame-core object; its first child's outline colour shows whether the match is lit
	/// (red-orange) or burnt out (black).
	/// </summary>
	public GameObject gmeHuoXin;
	public GameObject gmeBodyCube;
	public GameObject gmeFire;
	public GameObject gmeHuoChaiHe;

	/// <summary>
	/// The smoke particle child; once it is active and has more than 15 particles, Update deletes
	/// the whole match.
	/// </summary>
	private GameObject gmeSmoke;
	/// <summary>
	/// The match head, which is optional; every use of it is guarded by a null check.
	/// </summary>
	private GameObject gmeHuoChaiTou;
	private GameObject gmeObjMain;
	private GameObject gmeIn;
	private LabObject TheLabobj;
	//--------------
	public int iDianRanState; //-1：没有点燃 0：正在点燃 2：燃烧
	/// <summary>
	/// Distance, time and position from the previous burning frame; together they give the match's
	/// speed for the blow-out check.
	/// </summary>
	private float distance;
	private float OldTime;
	private Vector3 OldPos;
	/// <summary>
	/// Amount of match body left, starting at 0.02; the body scale and flame offset are both this
	/// value divided by 0.02.
	/// </summary>
	private float fCmol;
	/// <summary>
	/// A non-null value selects the larger flame size in Update; nothing in this class assigns it.
	/// </summary>
	private GameObject gmeWhichRongQiIn;
	//--------------
	private GameObject gmeController;
	private TCControler tcTrans;
	//--------------
	private bool isRefreshTC;
	//======================================================================
	void Awake()
	{
		gmeController = GameObject.Find(Lab3D.GetLanguage ().OldHuoChai1);
	}
	//======================================================================
	// Use this for initialization
	void Start ()
	{
		gmeObjMain = this.gameObject;
		// The shared counter is incremented so each spawned match gets a distinct object name.
		gmeObjMain.name = Lab3D.GetLanguage ().OldHuoChai9 + Lab3D.ObjNameNO++;
		fCmol = 0.02f;
		TheLabobj = new LabObject ();
		TheLabobj.gmeObj = gmeObjMain;
		TheLabobj.name = gmeObjMain.name;
		TheLabobj.parentName = "";
		TheLabobj.prefabName = Lab3D.GetLanguage ().OldHuoChai2;
		TheLabobj.type = Lab3D.GetLanguage ().OldHuoChai;
		TheLabobj.position0 = this.transform.position;
		TheLabobj.eulerAngles0 = this.transform.eulerAngles;
		TheLabobj.scale0 = this.transform.localScale;
		TheLabobj.isCastShadows = true;
		TheLabobj.isRigidbody = false;
		TheLabobj.isUseGravity = false;
		TheLabobj.isKinematic = false;
		//--------------
		TheLabobj.limitPXType = 2;
		TheLabobj.limitPYType = 2;
		TheLabobj.limitPZType = 2;
		// The position range is the desktop bounds widened by 1 on x and raised by 3 on y; Update
		// overwrites it every frame in the listed scenes.
		TheLabobj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x - 1.0f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z);
		TheLabobj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x + 1.0f, Lab3D.labScene.desktopMax.y + 3.0f, Lab3D.labScene.desktopMax.z);
		TheLabobj.limitEXType = 1;
		TheLabobj.limitEYType = 1;
		TheLabobj.limitEZType = 1;
		TheLabobj.limitMinEulerAngles = new Vector3 (-48.7264f, 0.0f, -136.6489f);
		Lab3D.AddTCBoxA (TheLabobj, Lab3D.GetLanguage ().OldHuoChai);
		Lab3D.labObjs.Add (TheLabobj);
		//--------------
		gmeHuoXin.transform.GetChild (0).GetComponent<MeshRenderer> ().material.SetColor ("_OutlineColor", new Color (255.0f / 255.0f, 39.0f / 255.0f, 24.0f / 255.0f, 1.0f));

		gmeIn = Lab3D.GetChildGameObjectStartsWith (this.gameObject, Lab3D.GetLanguage ().OldHuoChai4);
		// Requires the match to have a parent when it spawns; this is the box whose bounds Update
		// tests in state 0.
		gmeHuoChaiHe = this.transform.parent.gameObject;

		TheLabobj.gmeObj.transform.position = TheLabobj.position0;
		// Rotation is reset to identity first, so Rotate applies the saved Euler angles absolutely
		// rather than adding them to the prefab rotation.
		TheLabobj.gmeObj.transform.rotation = Quaternion.identity;
		TheLabobj.gmeObj.transform.Rotate (TheLabobj.eulerAngles0);
		TheLabobj.gmeObj.transform.localScale = TheLabobj.scale0;
		if (TheLabobj.isRigidbody) {
			TheLabobj.gmeObj.GetComponent<Rigidbody> ().useGravity = TheLabobj.isUseGravity;
			TheLabobj.gmeObj.GetComponent<Rigidbody> ().isKinematic = TheLabobj.isKinematic;
		}
		Lab3D.FixPosition (TheLabobj);
		Lab3D.FixVelocity (TheLabobj);
		gmeHuoXin.SetActive (false);

		gmeSmoke = Lab3D.GetChildGameObjectStartsWith (this.gameObject, Lab3D.GetLanguage ().OldHuoChai5);
		if (Lab3D.GetChildGameObjectStartsWith (this.gameObject, Lab3D.GetLanguage ().OldHuoChai3) != null) {
			gmeHuoChaiTou = Lab3D.GetChildGameObjectStartsWith (this.gameObject, Lab3D.GetLanguage ().OldHuoChai3);
			gmeHuoChaiTou.SetActive (true);
			Material lht_material = gmeHuoChaiTou.GetComponent<MeshRenderer>().material;
			// A grey head with a thin outline is the unburnt look; state 2 switches it to a black,
			// smaller head.
			lht_material.color = new Color (150f / 255.0f, 150f / 255.0f, 150f / 255.0f, 1.0f);
			lht_material.SetFloat ("_OutlineWidth", 0.5f);
			lht_material.SetFloat (Lab3D.GetLanguage ().OldHuoChai10, 0.15f);
			gmeHuoChaiTou.transform.localScale = new Vector3(0.7269323f, 0.7269323f, 0.7269323f);
			gmeHuoChaiTou.transform.localPosition = new Vector3 (-0.07018001f, 0.0f, 0.0f);
		}
		gmeSmoke.SetActive (false);
		gmeSmoke.GetComponent<ParticleSystem> ().Stop ();
		gmeFire.GetComponent<ParticleSystem>().Stop();

		tcTrans = this.GetComponent<TCControler> ();
		// The min and max z are both set to the current local z, so the transform controller
		// cannot move the match in z while it sits in the box.
		tcTrans.min = new Vector3 (tcTrans.min.x, tcTrans.min.y, this.transform.localPosition.z);
		tcTrans.max = new Vector3 (tcTrans.max.x, tcTrans.max.y, this.transform.localPosition.z);
		tcTrans.Refresh ();

		isRefreshTC = true;
	}


	//======================================================================
	// Update is called once per frame
	void Update ()
	{
		// In each listed scene the min and max z are equal, which locks the match to one depth
		// line; the x range and the y range from the desk stay the same.
		if (Lab3D.currentSceneName == Lab3D.GetLanguage ().OldHuoChaiS) {
			TheLabobj.limitMinPosition = new Vector3 (0.165f, Lab3D.labScene.desktopMin.y, -0.25f);
			TheLabobj.limitMaxPosition = new Vector3 (1.044f, Lab3D.labScene.desktopMax.y + 3.0f, -0.25f);
		} else if (Lab3D.currentSceneName == Lab3D.GetLanguage ().OldZiRan) {
			TheLabobj.limitMinPosition = new Vector3 (0.165f, Lab3D.labScene.desktopMin.y, 0.0317f);
			TheLabobj.limitMaxPosition = new Vector3 (1.044f, Lab3D.labScene.desktopMax.y + 3.0f, 0.0317f);
		} else if (Lab3D.currentSceneName == Lab3D.GetLanguage ().OldHuoChaiS1) {
			TheLabobj.limitMinPosition = new Vector3 (-0.8f, Lab3D.labScene.desktopMin.y, 0.0002f);
			TheLabobj.limitMaxPosition = new Vector3 (1.044f, Lab3D.labScene.desktopMax.y + 3.0f, 0.0002f);
		} else if (Lab3D.currentSceneName == Lab3D.GetLanguage ().OldHuoChaiS2) {
			string currSceneName = SceneManager.GetActiveScene ().name;
			// For this scene key the z value also depends on the active Unity scene; other active
			// scenes keep the previous limits.
			if (currSceneName == Lab3D.GetLanguage ().OldHuoChaiS2) {
				TheLabobj.limitMinPosition = new Vector3 (-0.8f, Lab3D.labScene.desktopMin.y, 0.2358f);
				TheLabobj.limitMaxPosition = new Vector3 (1.044f, Lab3D.labScene.desktopMax.y + 3.0f, 0.2358f);
			} else if (currSceneName == Lab3D.GetLanguage ().OldHuoChaiS3) {
				TheLabobj.limitMinPosition = new Vector3 (-0.8f, Lab3D.labScene.desktopMin.y, 0.0f);
				TheLabobj.limitMaxPosition = new Vector3 (1.044f, Lab3D.labScene.desktopMax.y + 3.0f, 0.0f);
			}
		} else if (Lab3D.currentSceneName == Lab3D.GetLanguage ().OldHuoChaiS4) {
			string currSceneName = SceneManager.GetActiveScene ().name;
			if (currSceneName == Lab3D.GetLanguage ().OldHuoChaiS5) {
				TheLabobj.limitMinPosition = new Vector3 (-0.8f, Lab3D.labScene.desktopMin.y, -0.2f);
				TheLabobj.limitMaxPosition = new Vector3 (1.044f, Lab3D.labScene.desktopMax.y + 3.0f, -0.2f);
			}
		} else if (Lab3D.currentSceneName == Lab3D.GetLanguage ().OldHuoChaiS6) {
			TheLabobj.limitMinPosition = new Vector3 (-0.8f, Lab3D.labScene.desktopMin.y, 0.2387f);
			TheLabobj.limitMaxPosition = new Vector3 (1.044f, Lab3D.labScene.desktopMax.y + 3.0f, 0.2387f);
		}

		//==================
		if (isRefreshTC && this.transform.parent == null) {
			tcTrans.min = new Vector3 (tcTrans.min.x, tcTrans.min.y, -0.0264f);
			tcTrans.max = new Vector3 (tcTrans.max.x, tcTrans.max.y, -0.0264f);
			tcTrans.Refresh ();
			isRefreshTC = false;
		}
		//==================
		if (gmeSmoke.activeSelf) {
			// Smoke that is active but stopped is restarted; once it is running and has more than
			// 15 particles, the match removes itself. The early return skips the rest of the frame
			// for the destroyed object.
			if (gmeSmoke.GetComponent<ParticleSystem> ().isPlaying) {
				if (gmeSmoke.GetComponent<ParticleSystem> ().particleCount > 15) {
					DeleteLabObject (this.name);
					return;
				}
			} else {
				gmeSmoke.GetComponent<ParticleSystem> ().Play ();
			}
		}
		//============================
		if (iDianRanState == 0) {
			Vector3 huoXinPos = this.gameObject.transform.position;
			Vector3 huochaiHePos = gmeHuoChaiHe.transform.position;

			// The match counts as out of the box when x is more than 0.041 from the box centre, or
			// y is above the box by more than 0.0222 or below it. Example: box y = 1.0 and match y
			// = 1.03 gives 1.03 > 1.0222, so it lights.
			if (huoXinPos.x > huochaiHePos.x + 0.041f || huoXinPos.x < huochaiHePos.x - 0.041f
				|| huoXinPos.y > huochaiHePos.y + 0.0222f || huoXinPos.y < huochaiHePos.y) {
				iDianRanState = 2;
				if (!this.gameObject.GetComponent<AudioSource> ().isPlaying)
					this.gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
		//============================
		if (iDianRanState == 2) {
			// Detaching from the box makes the unparented block below run each frame, so the match
			// starts burning down.
			this.gameObject.transform.parent = null;
			gmeHuoXin.SetActive (true);
			if (!gmeFire.GetComponent<ParticleSystem> ().isPlaying)
				gmeFire.GetComponent<ParticleSystem> ().Play ();
			if (gmeHuoChaiTou != null) {
				Material lht_material = gmeHuoChaiTou.GetComponent<MeshRenderer> ().material;
				lht_material.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
				lht_material.SetFloat (Lab3D.GetLanguage ().OldHuoChai11, 0.0f);
				lht_material.SetFloat (Lab3D.GetLanguage ().OldHuoChai10, 5.0f);
				gmeHuoChaiTou.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				gmeHuoChaiTou.transform.localPosition = new Vector3 (-0.07166f, 0.0f, 0.0f);
			}
		}
		//============================
		if (iDianRanState == 2) {
			// While on the "Ignite" layer and the mouse state is 1, the tilt limit and flame
			// angles are changed.
			if (this.gameObject.layer == LayerMask.NameToLayer ("Ignite") && Lab3D.mouseState == 1) {
				TheLabobj.limitMinEulerAngles = new Vector3 (0.0f, 0.0f, -136.6489f);
				gmeFire.transform.localEulerAngles = new Vector3 (312.0f, 90.0f, 270.0f);
			}

			RaycastHit hit;
			Ray ray = new Ray (gmeFire.transform.position, Vector3.down);
			// Casting down from the flame finds the object below it; a matching child inside it is
			// switched on only if no object with the covering name prefix lies within 0.02 of it
			// and the flame is within 0.01 of it.
			if (Physics.Raycast (ray, out hit)) {
				GameObject gmeHit = hit.collider.gameObject;
				bool isCovered = false;
				if (gmeHit.name.StartsWith (Lab3D.GetLanguage ().OldHuoChai6)) {
					GameObject gmeTarget = Lab3D.GetChildGameObjectStartsWith (gmeHit, Lab3D.GetLanguage ().OldHuoChai7);
					Collider[] colliders = Physics.OverlapSphere (gmeTarget.transform.position, 0.02f);
					for (int i = 0; i < colliders.Length; i++) {
						if (colliders [i].gameObject.name.StartsWith (Lab3D.GetLanguage ().OldHuoChai12)) {
							isCovered = true;
							break;
						}
					}
					if (!isCovered && Vector3.Distance (gmeFire.transform.position, gmeTarget.transform.position) < 0.01f)
						gmeTarget.SetActive (true);
				}
			}

			// Speed is the distance since the last frame divided by the time since the last frame.
			// Both stored values start at zero, so the first burning frame skips the distance and
			// time differences.
			Vector3 currPos = this.transform.position;
			if (OldPos != Vector3.zero)
				distance = Vector3.Distance (currPos, OldPos);
			OldPos = currPos;
			float currTime = Time.time;
			float tcens = 0;
			if (OldTime != 0)
				tcens = currTime - OldTime;
			OldTime = currTime;
			// Moving faster than 5 units per second puts the flame out. The state becomes -1 only
			// when the smoke is not already playing.
			if (distance / tcens > 5) {
				gmeFire.GetComponent<ParticleSystem> ().Stop ();
				gmeSmoke.SetActive (true);
				if (!gmeSmoke.GetComponent<ParticleSystem> ().isPlaying) {
					iDianRanState = -1;
					gmeHuoXin.transform.GetChild (0).GetComponent<MeshRenderer> ().material.SetColor ("_OutlineColor", new Color (0.0f, 0.0f, 0.0f, 1));
					gmeSmoke.GetComponent<ParticleSystem> ().Play ();
				}
			}
		}
		//============================
		if (this.gameObject.transform.parent == null) {
			// The body shrinks in proportion to the fuel left. Example: fCmol 0.01 gives x-scale
			// 0.5 and flame-core x -0.03441, and the flame sits 0.002 further along -x.
			gmeBodyCube.transform.localScale = new Vector3(1.0f * fCmol/0.02f, 1, 1);
			gmeHuoXin.transform.localPosition = new Vector3 (-0.06882f * (fCmol/0.02f), 0, 0);
			gmeFire.transform.localPosition = gmeHuoXin.transform.localPosition - new Vector3 (0.002f, 0.0f, 0.0f);

			float fFireSize;
			if (gmeWhichRongQiIn != null) {
				fFireSize = 0.5f;
			} else {
				fFireSize = 0.21f;
				// With no container set, a lit match loses 0.001 per second. From 0.02 to the
				// floor of 0.0002 this takes 0.0198 / 0.001 = 19.8 seconds.
				if (iDianRanState == 2 && fCmol > 0.0002f)
					fCmol -= 0.001f * Time.deltaTime;
			}

			if (fFireSize > 0.22f) {
				iDianRanState = 2;
				// With size 0.5 this relights the match and gives start size 0.05 × 0.29 + 0.03 =
				// 0.0445; size 0.21 takes the next branch, with a fixed 0.03.
				gmeFire.GetComponent<ParticleSystem> ().startSize = 0.05f * (fFireSize - 0.21f) + 0.03f;
			} else if (fFireSize > 0.15f) {
				gmeFire.GetComponent<ParticleSystem> ().startSize = 0.03f;
			} else if (iDianRanState == 2) {
				gmeSmoke.SetActive (true);
				iDianRanState = -1;
				gmeHuoXin.transform.GetChild (0).GetComponent<MeshRenderer> ().material.SetColor ("_OutlineColor", new Color (0.0f, 0.0f, 0.0f, 1f));
				gmeFire.GetComponent<ParticleSystem> ().Stop ();
				if (!gmeSmoke.GetComponent<ParticleSystem> ().isPlaying)
					gmeSmoke.GetComponent<ParticleSystem> ().Play ();
				iDianRanState = -1;
				return;
			}

			// Fuel is clamped at the floor; a lit match goes out here, its flame size set to zero
			// and smoke started, which leads to self-deletion once the smoke passes 15 particles.
			if (fCmol <= 0.0002f) {
				fCmol = 0.0002f;
				if (iDianRanState == 2) {
					iDianRanState = -1;
					gmeSmoke.SetActive (true);
					if (gmeFire.GetComponent<ParticleSystem> ().isPlaying)
						gmeFire.GetComponent<ParticleSystem> ().startSize = 0.0f;
					if (!gmeSmoke.GetComponent<ParticleSystem> ().isPlaying)
						gmeSmoke.GetComponent<ParticleSystem> ().Play ();
				}
				gmeHuoXin.transform.GetChild (0).GetComponent<MeshRenderer> ().material.SetColor ("_OutlineColor", new Color (0.0f, 0.0f, 0.0f, 1f));
			}
		}
		//============================
		Lab3D.UpdateLinkTos (TheLabobj);
		Lab3D.FixPosition (TheLabobj);
		Lab3D.FixVelocity (TheLabobj);
	}
	//======================================================================
	public void DeleteLabObject(string labObjName)
	{
		// Children are found through their parentName. Each recursive call removes the child from
		// labObjs, so i is decremented to avoid skipping the entry that shifts into its slot.
		for (int i = 0; i < Lab3D.labObjs.Count; i++) {
			if (Lab3D.labObjs [i].parentName == labObjName) {
				DeleteLabObject (Lab3D.labObjs [i].name);
				i--;
			}
		}

		LabObject labobj = Lab3D.FindLabObjectByName (labObjName);
		Lab3D.RemoveLinkTos (labobj, true);
		// This child is detached before the destroy so it is not destroyed along with the match.
		GameObject gmeTransferBoxA = Lab3D.GetChildGameObjectByName (labobj.gmeObj, Lab3D.GetLanguage ().OldHuoChai8);
		if(gmeTransferBoxA != null)
			gmeTransferBoxA.transform.SetParent (null);
		// The object is removed from the controller list and the lab list as well as the scene.
		// Links on every remaining object are then refreshed so none still point at the destroyed
		// GameObject.
		Lab3D.tranCtrls.Remove (Lab3D.FindTCByGameObject (labobj.gmeObj));
		UnityEngine.Object.DestroyImmediate (labobj.gmeObj);
		Lab3D.labObjs.Remove (labobj);
		Lab3D.UpdatePlayerAndPlayerControl ();
		foreach (LabObject lab in Lab3D.labObjs) {
			Lab3D.UpdateLinkTos(lab);
		}
	}
	//======================================================================
	void OnTriggerEnter(Collider other)
	{
		// Touching a collider named exactly "Water" while lit stops the flame. As with the speed
		// check, the state is set to -1 only if the smoke was not already playing.
		if (other.name == "Water" && iDianRanState == 2) {
			gmeFire.GetComponent<ParticleSystem> ().Stop ();
			gmeSmoke.SetActive (true);
			if (!gmeSmoke.GetComponent<ParticleSystem> ().isPlaying) {
				iDianRanState = -1;
				gmeHuoXin.transform.GetChild (0).GetComponent<MeshRenderer> ().material.SetColor ("_OutlineColor", new Color (0.0f, 0.0f, 0.0f, 1));
				gmeSmoke.GetComponent<ParticleSystem> ().Play ();
			}
		}
	}

	//======================================================================
}
