/*
 * Spawns Spherecount copies of perfabSphere under this object, hands each its speeds, and
 * registers its renderer in the yingxiangkuosankuaimandeyingsu list, while Update lowers the spawn
 * point.
 */
using UnityEngine;
using System.Collections;

public class SphereMoveCtrl075 : MonoBehaviour {
	public GameObject perfabSphere;
	public float Spherecount;
	public float SphereMoveSpeed;
	public float SphereSpeedScale;
	public GameObject CreateSpherePos;
	// Use this for initialization
	void Start () {
		// Start runs the first frame this component is enabled, so spawning waits until it is
		// enabled.
		StartCoroutine (CreateSphere ());
	}
	
	float time;
	// Update is called once per frame
	void Update () {
		// time starts at 0, so one frame makes it negative; after that, every frame moves
		// CreateSpherePos down by 0.03 units per second.
		if (time >= 0) {
			time -= Time.deltaTime;
		} else {
			CreateSpherePos.transform.Translate (Vector3.down * 0.03f * Time.deltaTime);
		}
	}

	IEnumerator CreateSphere(){
		for (int i = 0; i < Spherecount; i++) {
			GameObject go = Instantiate <GameObject>(perfabSphere,transform);
			go.GetComponent<SphereDotMove075> ().InitSpeed(SphereMoveSpeed,SphereSpeedScale);
			go.transform.position = new Vector3(Random.Range(CreateSpherePos.transform.position.x-0.0068f,CreateSpherePos.transform.position.x+0.0068f),Random.Range(0.06f,CreateSpherePos.transform.position.y),Random.Range(-0.01f,0.01f));
			yingxiangkuosankuaimandeyingsu.instance.listDotMesh.Add (go.GetComponent<MeshRenderer> ());
			// The pause follows spheres 0, 5, 10 and so on. For Spherecount 12, one sphere
			// appears, then five (1 to 5), then five (6 to 10), then the last.
			if(i % 5 == 0)
				yield return new WaitForSeconds (0.05f);
		}
	}
}
