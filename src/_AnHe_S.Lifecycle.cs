/*
 * Drives a selectable object with eight handle objects, CubLine_0 to CubLine_7. Start registers
 * six variables for the object's position and rotation in LabProgram.BLs. Update keeps the
 * object's data and position limits in step with the camera projection. LateUpdate turns mouse or
 * VR trigger input into handle dragging. DrawMash links press and release: while it is set, each
 * frame runs CubFollow and CreatMesh, and clearing it on release runs the rebuild steps once.
 * ParentObj decides whether the handles are shown.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{
	private void Start()
	{
		// The labObj values below are read only after PreparObjDatasForRun has run.
		PreparObjDatasForRun();
		// Each of the six entries is named labObj.showName plus a fixed suffix and holds one of x,
		// y, z, rx, ry, rz as text. Its strValue starts equal to strInitValue.
		LabProgram.BL bL = default(LabProgram.BL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14718);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14726);
		bL.strInitValue = labObj.x.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14740);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14748);
		bL.strInitValue = labObj.y.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14762);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14770);
		bL.strInitValue = labObj.z.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14784);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14800);
		bL.strInitValue = labObj.rx.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14816);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14832);
		bL.strInitValue = labObj.ry.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14848);
		bL.strType = string.Empty;
		bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14864);
		bL.strInitValue = labObj.rz.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	private void Update()
	{
		DealObjDatasInUpdate_RuningAndPause();
		// Is2D and Is3D act as a latch that each branch flips, so the limit types are rewritten
		// only on the frame the projection changes. Orthographic sets all three to 0 and
		// perspective sets them to 2.
		if (Camera.main.orthographic && Is2D)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}
		else if (!Camera.main.orthographic && Is3D)
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		// Runs every frame after the limit types are settled.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}

	private void LateUpdate()
	{
		if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
		{
			// A trigger press on a handle starts a drag only if the handle is on the named layer.
			// A press on this object selects it, and a press on anything else clears the
			// selection.
			if (ShowLine.UseObj == CubLine_0 || ShowLine.UseObj == CubLine_1 || ShowLine.UseObj == CubLine_2 || ShowLine.UseObj == CubLine_3 || ShowLine.UseObj == CubLine_4 || ShowLine.UseObj == CubLine_5 || ShowLine.UseObj == CubLine_6 || ShowLine.UseObj == CubLine_7)
			{
				obj = ShowLine.UseObj;
				if (obj.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(956)))
				{
					ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
					DrawMash = true;
				}
			}
			else if (ShowLine.UseObj.name == base.gameObject.name)
			{
				ParentObj = base.gameObject;
			}
			else
			{
				ParentObj = null;
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			// Unlike the trigger path, ParentObj is set from the handle before the layer test, and
			// the handle's TCControler is enabled for the drag.
			if (ForRay.Obj_ForPlayercontroller == CubLine_0 || ForRay.Obj_ForPlayercontroller == CubLine_1 || ForRay.Obj_ForPlayercontroller == CubLine_2 || ForRay.Obj_ForPlayercontroller == CubLine_3 || ForRay.Obj_ForPlayercontroller == CubLine_4 || ForRay.Obj_ForPlayercontroller == CubLine_5 || ForRay.Obj_ForPlayercontroller == CubLine_6 || ForRay.Obj_ForPlayercontroller == CubLine_7)
			{
				obj = ForRay.Obj_ForPlayercontroller;
				ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
				if (obj.layer == LayerMask.NameToLayer(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(956)))
				{
					obj.GetComponent<TCControler>().enabled = true;
					DrawMash = true;
				}
			}
			else if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
			{
				ParentObj = base.gameObject;
			}
			else
			{
				ParentObj = null;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Release ends a drag once: TCControler is disabled, then ResetZhongXin, CreatMesh and
			// ResetGuangXianTC run in that order.
			if (DrawMash)
			{
				DrawMash = false;
				obj.GetComponent<TCControler>().enabled = false;
				ResetZhongXin();
				CreatMesh();
				ResetGuangXianTC();
			}
		}
		else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && DrawMash)
		{
			// The VR release is checked only when the mouse button went neither down nor up this
			// frame.
			DrawMash = false;
			obj.GetComponent<TCControler>().enabled = false;
			ResetZhongXin();
			CreatMesh();
			ResetGuangXianTC();
		}
		// While dragging, the handles follow and the mesh is rebuilt every frame. On a release
		// frame DrawMash is already false, so this is skipped.
		if (DrawMash)
		{
			CubFollow();
			CreatMesh();
		}
		if (ParentObj == null)
		{
			// CubLine_1's active state stands for all eight handles, so they are toggled together
			// and only when it disagrees with the selection.
			if (CubLine_1.activeSelf)
			{
				CubLine_0.SetActive(false);
				CubLine_1.SetActive(false);
				CubLine_2.SetActive(false);
				CubLine_3.SetActive(false);
				CubLine_4.SetActive(false);
				CubLine_5.SetActive(false);
				CubLine_6.SetActive(false);
				CubLine_7.SetActive(false);
			}
		}
		else if (ParentObj.name == base.gameObject.name)
		{
			if (!CubLine_1.activeSelf)
			{
				CubLine_0.SetActive(true);
				CubLine_1.SetActive(true);
				CubLine_2.SetActive(true);
				CubLine_3.SetActive(true);
				CubLine_4.SetActive(true);
				CubLine_5.SetActive(true);
				CubLine_6.SetActive(true);
				CubLine_7.SetActive(true);
			}
		}
		else if (ParentObj.name != base.gameObject.name)
		{
			// When iShowModalLevel is 1 and another object is selected, the handles keep their
			// current visibility.
			if (Lab3D.iShowModalLevel == 1)
			{
				return;
			}
			if (CubLine_1.activeSelf)
			{
				CubLine_0.SetActive(false);
				CubLine_1.SetActive(false);
				CubLine_2.SetActive(false);
				CubLine_3.SetActive(false);
				CubLine_4.SetActive(false);
				CubLine_5.SetActive(false);
				CubLine_6.SetActive(false);
				CubLine_7.SetActive(false);
			}
		}
	}
}
