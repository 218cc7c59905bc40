/*
 * Builds a stack of five line objects from the "RightLine" resource, all centred between CubLine_6
 * and CubLine_7 in z and stepping down 0.1 units at a time from CubLine_6's height. Each copy is
 * parented under Right_EMP_R. Each copy's TCControler gets the same vertical segment from
 * CubLine_6 to CubLine_4 and is rebuilt with Refresh. Copies differ only in height and in the
 * outline colour of their "JianTou" child. Each "AnglPoint" child is hidden, made unclickable and
 * kept in RightLine_R_Star at the same index as its line in RightLine_R.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _AnHe_S : MonoBehaviour {

	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void CreatRightLine_R()
	{
		// RightLine_R and RightLine_R_Star need at least five slots, and CubLine_4, CubLine_6,
		// CubLine_7 and Right_EMP_R must be assigned. If no "RightLine" resource exists, Load
		// returns null and Instantiate throws before anything is stored.
		RightLine_R[0] = Instantiate(Resources.Load("RightLine")) as GameObject;

		// The object has no parent yet, so this local position is a world position. With CubLine_6
		// at world (1, 2, 3) and CubLine_7 at z = 5, this line sits at (1, 2, 4).
		RightLine_R[0].transform.localPosition
			= new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[0].transform.localEulerAngles = new Vector3(0, 270, 0);
		// SetParent keeps the world pose by default, so the position and rotation set above
		// survive, and the local values are recomputed relative to Right_EMP_R.
		RightLine_R[0].transform.SetParent(Right_EMP_R.transform);

		// The segment uses local coordinates, not the world ones used for placement. It runs
		// vertically at CubLine_6's local x, from CubLine_6's local y to CubLine_4's local y, with
		// z pinned to 0. Refresh runs only after both ends are set.
		RightLine_R[0].GetComponent<TCControler>().lineBegin
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[0].GetComponent<TCControler>().lineEnd
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[0].GetComponent<TCControler>().Refresh();

		// JianTou is a shared field that each block overwrites. This first line gets a red
		// outline.
		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[0], "JianTou");
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_OutlineColor", new Color(1f, 0,  0,  1f));

		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[0], "AnglPoint");
		
		// The angle point stays in the scene but is neither drawn nor hit by raycasts.
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;

		AnglPoint.GetComponent<SphereCollider>().enabled = false;

		// A line and its angle point share the same index in their two arrays.
		RightLine_R_Star[0] = AnglPoint;
		//-------------------

		RightLine_R[1] = Instantiate(Resources.Load("RightLine")) as GameObject;

		// Same centre as the first copy, 0.1 lower.
		RightLine_R[1].transform.localPosition	
			= new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.1f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[1].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[1].transform.SetParent(Right_EMP_R.transform);

		RightLine_R[1].GetComponent<TCControler>().lineBegin
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[1].GetComponent<TCControler>().lineEnd
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[1].GetComponent<TCControler>().Refresh();

		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[1], "JianTou");
		// Magenta outline.
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_OutlineColor", new Color(1f, 0,  1f, 1f));

		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[1], "AnglPoint");
		
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;

		AnglPoint.GetComponent<SphereCollider>().enabled = false;

		RightLine_R_Star[1] = AnglPoint;
		//-------------------

		RightLine_R[2] = Instantiate(Resources.Load("RightLine")) as GameObject;

		// 0.2 below CubLine_6; the begin and end points below match every other copy.
		RightLine_R[2].transform.localPosition 
			= new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.2f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[2].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[2].transform.SetParent(Right_EMP_R.transform);

		RightLine_R[2].GetComponent<TCControler>().lineBegin
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[2].GetComponent<TCControler>().lineEnd
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[2].GetComponent<TCControler>().Refresh();

		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[2], "JianTou");
		// Blue outline.
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_OutlineColor", new Color(0,  0,  1f, 1f));

		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[2], "AnglPoint");
		
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;

		AnglPoint.GetComponent<SphereCollider>().enabled = false;

		RightLine_R_Star[2] = AnglPoint;
		//-------------------

		RightLine_R[3] = Instantiate(Resources.Load("RightLine")) as GameObject;

		// 0.3 below CubLine_6.
		RightLine_R[3].transform.localPosition 
			= new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.3f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[3].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[3].transform.SetParent(Right_EMP_R.transform);

		RightLine_R[3].GetComponent<TCControler>().lineBegin
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[3].GetComponent<TCControler>().lineEnd
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[3].GetComponent<TCControler>().Refresh();

		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[3], "JianTou");
		// Green outline.
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_OutlineColor", new Color(0,  1f, 0,  1f));

		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[3], "AnglPoint");
		
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;

		AnglPoint.GetComponent<SphereCollider>().enabled = false;

		RightLine_R_Star[3] = AnglPoint;
		//-------------------

		RightLine_R[4] = Instantiate(Resources.Load("RightLine")) as GameObject;

		// Lowest copy, 0.4 below CubLine_6.
		RightLine_R[4].transform.localPosition 
			= new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.4f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
		RightLine_R[4].transform.localEulerAngles = new Vector3(0, 270, 0);
		RightLine_R[4].transform.SetParent(Right_EMP_R.transform);

		RightLine_R[4].GetComponent<TCControler>().lineBegin
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0f);
		RightLine_R[4].GetComponent<TCControler>().lineEnd
			= new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0f);
		RightLine_R[4].GetComponent<TCControler>().Refresh();

		JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_R[4], "JianTou");
		// White outline. After this method returns, JianTou and AnglPoint still point at this last
		// copy's children.
		JianTou.GetComponent<MeshRenderer>().material.SetColor("_OutlineColor", new Color(1f, 1f, 1f, 1f));

		AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_R[4], "AnglPoint");
		
		AnglPoint.GetComponent<MeshRenderer>().enabled = false;

		AnglPoint.GetComponent<SphereCollider>().enabled = false;

		// RightLine_R_Star[4] and the AnglPoint field now reference the same object.
		RightLine_R_Star[4] = AnglPoint;
	}
}
