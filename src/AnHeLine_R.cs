/*
 * Keeps a prefab instance, a stretched selection object and a marker lined up with the segment
 * between two child points, and lets the user drag to change that segment. Awake finds the four
 * children, spawns the prefab at the end point, parents it to this object and sets flags on its
 * _GuangXian_S component. In LateUpdate, a mouse-ray hit or VR trigger on the start point sets
 * SetGuangXian. While it is set, SetGuangXianAndCollid realigns everything each frame. Releasing
 * the mouse or trigger does one last alignment and clears the flag.
 */
using UnityEngine;
using StringProtection;

public class AnHeLine_R : MonoBehaviour
{
	public Color JTColor;

	GameObject GuangXian;
	GameObject StarPoint;
	GameObject EndPoint;
	GameObject ForSelect;
	GameObject JianTou;
	private GameObject Obj;

	private float ForSelectScall;

	private bool SetGuangXian = false;

	private bool ChongZhi = false;

	private Ray ray;

	private RaycastHit hit;

	private LayerMask Mask;

	private bool Is2D = false;

	private bool Is3D = false;

	private LabObjectOptics labObj;

	private _GuangXian_S GuangXianScript;

	private TCControler TC;

	void Awake()
	{
		StarPoint = Lab3D.GetChildGameObjectStartsWith (gameObject, StringFactory.GetString(13794));
		EndPoint = Lab3D.GetChildGameObjectStartsWith (gameObject, StringFactory.GetString(13816));
		ForSelect = Lab3D.GetChildGameObjectStartsWith (gameObject, StringFactory.GetString(13836));
		JianTou = Lab3D.GetChildGameObjectStartsWith(gameObject, StringFactory.GetString(13858));

		GuangXian = Instantiate (Resources.Load(StringFactory.GetString(13876))) as GameObject;

		GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();

		GuangXian.transform.position = EndPoint.transform.position;

		GuangXian.transform.SetParent (gameObject.transform);

		GuangXian.transform.rotation = Quaternion.FromToRotation (-EndPoint.transform.right, transform.forward);

		// The z scale is the point distance times 50, so a distance of 0.2 gives a z scale of 10.
		ForSelectScall = Vector3.Distance (StarPoint.transform.position, EndPoint.transform.position) * 50f;

		ForSelect.transform.localScale = new Vector3 (1f, 1f, ForSelectScall);

		GuangXianScript.FZXBool = false;
		GuangXianScript.AngBool = false;
		GuangXianScript.ZheShe_FanShe = false;
		GuangXianScript.ShuaiJian = false;
		GuangXianScript.IsAnHe = true;
	}

	public void SetGuangXianAndCollid()
	{
		// ForSelect starts at the start point with its z axis aimed at the end point, so
		// stretching z spans the segment. The prefab then takes ForSelect's local Euler angles.
		ForSelect.transform.position = StarPoint.transform.position;

		ForSelect.transform.LookAt (EndPoint.transform);

		ForSelectScall = Vector3.Distance (StarPoint.transform.position, EndPoint.transform.position) * 50f;

		ForSelect.transform.localScale = new Vector3 (1f, 1f, ForSelectScall);

		GuangXian.transform.localEulerAngles = ForSelect.transform.localEulerAngles;

		// The marker sits at the midpoint and faces the end point; for example, start (0,0,0) and
		// end (2,0,0) give (1,0,0).
		JianTou.transform.position = (StarPoint.transform.position + EndPoint.transform.position) / 2f;

		JianTou.transform.LookAt (EndPoint.transform);
	}

	void LateUpdate()
	{
		// VR path: a trigger press on the start point, when its tag matches, enables its
		// TCControler and begins dragging.
		if (ShowLine.TriggerPressedThisFrame) 
		{
			if (ShowLine.UseObj != null && ShowLine.UseObj == StarPoint && ShowLine.UseObj.tag == StringFactory.GetString(1032))
			{
				Obj = ShowLine.UseObj;

				TC = ShowLine.UseObj.GetComponent<TCControler> ();

				TC.enabled = true;

				SetGuangXian = true;
			}
		}

		// On the named layer, the start point's renderer and collider come back on. Off it, they
		// are hidden unless the start point itself is on that layer.
		if (gameObject.layer == LayerMask.NameToLayer (StringFactory.GetString(956)))
		{
			if (StarPoint.GetComponent<MeshRenderer>().enabled == false) 
			{
				StarPoint.GetComponent<MeshRenderer>().enabled = true;

				StarPoint.GetComponent<SphereCollider>().enabled = true;
			}
		}
		else if (StarPoint.layer != LayerMask.NameToLayer (StringFactory.GetString(956)))
		{
			StarPoint.GetComponent<MeshRenderer>().enabled = false;

			StarPoint.GetComponent<SphereCollider>().enabled = false;
		}

		if (Input.GetMouseButtonDown(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			int layerMask = 1 << LayerMask.NameToLayer(StringFactory.GetString(956));

			Mask = layerMask;

			if (Physics.Raycast(ray, out hit, 1000f, Mask.value))
			{
				// The hit object's tag must match, but ForSelect being on the layer is enough even
				// if the ray hit some other object.
				if (hit.collider.gameObject == StarPoint || ForSelect.layer == LayerMask.NameToLayer (StringFactory.GetString(956)))
				{
					if (hit.collider.gameObject.transform.tag == StringFactory.GetString(1032))
					{
						SetGuangXian = true;
					}
				}
			}
		}
		else if (Input.GetMouseButtonUp(0) && (StarPoint.layer == LayerMask.NameToLayer (StringFactory.GetString(956)) || ForSelect.layer == LayerMask.NameToLayer (StringFactory.GetString(956))))
		{
			// Mouse release aligns once more and ends dragging, but only while the start point or
			// ForSelect is on the named layer.
			SetGuangXianAndCollid();

			SetGuangXian = false;
		}
		else if (CameraMain_S.IsVR == true && ShowLine.TriggerReleasedThisFrame == true) 
		{
			if (StarPoint.layer == LayerMask.NameToLayer (StringFactory.GetString(956)) || ForSelect.layer == LayerMask.NameToLayer (StringFactory.GetString(956))) 
			{
				SetGuangXianAndCollid();

				SetGuangXian = false;
			}
		}

		// Running in LateUpdate lets this follow point positions moved earlier in the same frame.
		if (SetGuangXian)
		{
			SetGuangXianAndCollid();
		}
	}
}
