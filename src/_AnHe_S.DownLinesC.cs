/*
 * Builds five copies of the same line prefab in a fan beside CubLine_2 and hangs them all under
 * Down_EMP_C. Each copy gets the same horizontal span and its own arrow color. Each copy's hidden
 * "AnglePointH" child is stored in DownLine_C_End under the same index as the line in DownLine_C.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// DownLine_C and DownLine_C_End must already hold at least five slots, and CubLine_0,
	/// CubLine_2, CubLine_3, CubLine_6 and Down_EMP_C must be assigned before the call. The shared
	/// JianTou and AnglPoint fields are reassigned for every line, so afterwards they refer to the
	/// children of DownLine_C [4].
	/// </summary>
	public void CreatDownLine_C ()
	{
		//To create Down_Line_C
		DownLine_C [0] = Instantiate (Resources.Load ("Prefabs/LinePrefab/TuMang/he-S"))as GameObject;
		// The new object has no parent yet, so localPosition here is a world position. The x
		// offset steps down by 0.1 per index, from 0.4 to 0. If CubLine_2 is at x = 1, the lines
		// sit at 1.4, 1.3, 1.2, 1.1 and 1.0. The z value is the midpoint between CubLine_2 and
		// CubLine_3.
		DownLine_C [0].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.4f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
		DownLine_C [0].transform.localEulerAngles = new Vector3 (90, 90, 0);
		// SetParent keeps the world position by default, so the placement set above survives
		// parenting to Down_EMP_C.
		DownLine_C [0].transform.SetParent (Down_EMP_C.transform);
		// Both ends take their y from CubLine_0 and a z of zero, so only the x values differ. The
		// span runs from CubLine_0's local x to CubLine_6's local x.
		DownLine_C [0].GetComponent <TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [0].GetComponent <TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		// Refresh runs only after both lineBegin and lineEnd are set, so it sees the final ends.
		DownLine_C [0].GetComponent <TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_C [0], "JianTou");
		// Reading .material gives this renderer its own material copy, so setting red here leaves
		// the other arrows' colors untouched.
		JianTou.GetComponent <MeshRenderer> ().material.SetColor ("_Color", new Color (1, 0, 0, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_C [0], "AnglePointH");
		// The angle point is kept but made invisible and unclickable by turning off both its
		// renderer and its collider.
		AnglPoint.GetComponent <MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent <SphereCollider> ().enabled = false;
		// The stored index matches the line's index, so DownLine_C_End [i] always belongs to
		// DownLine_C [i].
		DownLine_C_End [0] = AnglPoint;

		//To create Down_Line_C
		DownLine_C [1] = Instantiate (Resources.Load ("Prefabs/LinePrefab/TuMang/he-S"))as GameObject;
		DownLine_C [1].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.3f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
		DownLine_C [1].transform.localEulerAngles = new Vector3 (90, 90, 0);
		DownLine_C [1].transform.SetParent (Down_EMP_C.transform);
		DownLine_C [1].GetComponent <TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);//填充开始和结束
		DownLine_C [1].GetComponent <TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [1].GetComponent <TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_C [1], "JianTou");
		// Second line, with a magenta arrow.
		JianTou.GetComponent <MeshRenderer> ().material.SetColor ("_Color", new Color (1, 0, 1, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_C [1], "AnglePointH");
		AnglPoint.GetComponent <MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent <SphereCollider> ().enabled = false;
		DownLine_C_End [1] = AnglPoint;

		//To create Down_Line_C
		DownLine_C [2] = Instantiate (Resources.Load ("Prefabs/LinePrefab/TuMang/he-S"))as GameObject;
		DownLine_C [2].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.2f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
		DownLine_C [2].transform.localEulerAngles = new Vector3 (90, 90, 0);
		DownLine_C [2].transform.SetParent (Down_EMP_C.transform);
		DownLine_C [2].GetComponent <TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [2].GetComponent <TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [2].GetComponent <TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_C [2], "JianTou");
		// Third line, with a blue arrow.
		JianTou.GetComponent <MeshRenderer> ().material.SetColor ("_Color", new Color (0, 0, 1, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_C [2], "AnglePointH");
		AnglPoint.GetComponent <MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent <SphereCollider> ().enabled = false;
		DownLine_C_End [2] = AnglPoint;

		//To create Down_Line_C
		DownLine_C [3] = Instantiate (Resources.Load ("Prefabs/LinePrefab/TuMang/he-S"))as GameObject;
		DownLine_C [3].transform.localPosition = new Vector3 (CubLine_2.transform.position.x + 0.1f, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
		DownLine_C [3].transform.localEulerAngles = new Vector3 (90, 90, 0);
		DownLine_C [3].transform.SetParent (Down_EMP_C.transform);
		DownLine_C [3].GetComponent <TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [3].GetComponent <TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [3].GetComponent <TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_C [3], "JianTou");
		// Fourth line, with a green arrow.
		JianTou.GetComponent <MeshRenderer> ().material.SetColor ("_Color", new Color (0, 1, 0, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_C [3], "AnglePointH");
		AnglPoint.GetComponent <MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent <SphereCollider> ().enabled = false;
		DownLine_C_End [3] = AnglPoint;

		//To create Down_Line_C
		DownLine_C [4] = Instantiate (Resources.Load ("Prefabs/LinePrefab/TuMang/he-S"))as GameObject;
		// With no x offset, this last line sits exactly at CubLine_2's x, closest of the five to
		// it.
		DownLine_C [4].transform.localPosition = new Vector3 (CubLine_2.transform.position.x, CubLine_2.transform.position.y, (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2);
		DownLine_C [4].transform.localEulerAngles = new Vector3 (90, 90, 0);
		DownLine_C [4].transform.SetParent (Down_EMP_C.transform);
		DownLine_C [4].GetComponent <TCControler> ().lineBegin = new Vector3 (CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [4].GetComponent <TCControler> ().lineEnd = new Vector3 (CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
		DownLine_C [4].GetComponent <TCControler> ().Refresh ();
		JianTou = Lab3D.GetChildGameObjectStartsWith (DownLine_C [4], "JianTou");
		// White arrow for the last line. Its children stay in the JianTou and AnglPoint fields
		// after the method returns.
		JianTou.GetComponent <MeshRenderer> ().material.SetColor ("_Color", new Color (1, 1, 1, 1));
		AnglPoint = Lab3D.GetChildGameObjectStartsWith (DownLine_C [4], "AnglePointH");
		AnglPoint.GetComponent <MeshRenderer> ().enabled = false;
		AnglPoint.GetComponent <SphereCollider> ().enabled = false;
		DownLine_C_End [4] = AnglPoint;
	}
}
