/*
 * Applies one pending value from LabProgram.strValue_tmp to the simulated object, choosing the
 * target field by object type and key. WriteBLToObj parses the value and writes it into the live
 * fields of labObj. When Lab3D.iPlayStation is 0, it also copies the value into the matching
 * initial field and calls PreparObjDatasForRun, which copies every initial field back into the
 * live fields and moves the transform. Most keys then set isNeedRefresh and call Refresh.
 */
using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
	/// <summary>
	/// The value comes from LabProgram.strValue_tmp, not from a parameter, so that field must
	/// already hold the new value when this is called. A non-numeric string makes float.Parse or
	/// double.Parse throw before any field changes.
	/// </summary>
	public void WriteBLToObj(string strSubBL)
	{
		// Callers pass only the suffix, and the separator is added back before matching, so every
		// case label below is a key as RefreshBL names it. A key that matches no case changes
		// nothing.
		strSubBL = NameSeparator + strSubBL;
		// With iType 1 only vector index 0 can be set, and with iType 2 indexes 0 and 1. For any
		// other iType every key is ignored.
		if (iType == 1)
		{
			switch (strSubBL)
			{
			case KeyEnable:
				// Flags arrive as numbers and are thresholded at 0.5, so "1" gives true and "0.4"
				// gives false. Flag changes do not call Refresh.
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					labObj.isEnable = true;
				}
				else
				{
					labObj.isEnable = false;
				}
				break;
			case KeyVisible:
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					labObj.isVisible = true;
				}
				else
				{
					labObj.isVisible = false;
				}
				break;
			// Unlike KeyDatas1, this case neither calls PreparObjDatasForRun nor calls Refresh.
			case KeyDatas0:
				labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
				// Only while iPlayStation is 0 does the new value also become the initial value,
				// so a later PreparObjDatasForRun keeps it instead of restoring the older one.
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
				}
				break;
			case KeyDatas1:
				labObj.dNewtonDatas[1] = double.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonDatas0[1] = labObj.dNewtonDatas[1];
					// The initial value is stored first because PreparObjDatasForRun copies all
					// initial fields into the live ones. Any other live field that changed since
					// the start is reset here as well.
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			case KeyPosX:
				labObj.x = float.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.x0 = labObj.x;
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				else
				{
					// When iPlayStation is not 0, only the live coordinate changes and the object
					// is moved directly, with the initial coordinate left as it was. Coordinates
					// are divided by NewtonCommon.dScale, so x 200 with dScale 100 places the
					// transform at 2.
					base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
				}
				isNeedRefresh = true;
				Refresh();
				break;
			case KeyPosY:
				labObj.y = float.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.y0 = labObj.y;
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				else
				{
					base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
				}
				isNeedRefresh = true;
				Refresh();
				break;
			case KeyPosZ:
				labObj.z = float.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.z0 = labObj.z;
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				else
				{
					base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
				}
				isNeedRefresh = true;
				Refresh();
				break;
			case KeyType1Vector0X:
			{
				// The vector is rebuilt from its current components, so each call changes only one
				// axis and keeps the other two.
				Vector3 vector = labObj.dNewtonVector[0];
				labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), vector.y, vector.z);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			case KeyType1Vector0Y:
			{
				Vector3 vector = labObj.dNewtonVector[0];
				labObj.dNewtonVector[0] = new Vector3(vector.x, float.Parse(LabProgram.strValue_tmp), vector.z);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			case KeyType1Vector0Z:
			{
				Vector3 vector = labObj.dNewtonVector[0];
				labObj.dNewtonVector[0] = new Vector3(vector.x, vector.y, float.Parse(LabProgram.strValue_tmp));
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			}
		}
		else if (iType == 2)
		{
			switch (strSubBL)
			{
			case KeyEnable:
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					labObj.isEnable = true;
				}
				else
				{
					labObj.isEnable = false;
				}
				break;
			case KeyVisible:
				if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
				{
					labObj.isVisible = true;
				}
				else
				{
					labObj.isVisible = false;
				}
				break;
			case KeyDatas0:
				labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
				}
				break;
			case KeyDatas1:
				labObj.dNewtonDatas[1] = double.Parse(LabProgram.strValue_tmp);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonDatas0[1] = labObj.dNewtonDatas[1];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			// Type 2 matches its own key constants for the vector fields, and vector index 1 can
			// be set only in this branch.
			case KeyType2Vector0X:
			{
				Vector3 vector = labObj.dNewtonVector[0];
				labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), vector.y, vector.z);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			case KeyType2Vector0Y:
			{
				Vector3 vector = labObj.dNewtonVector[0];
				labObj.dNewtonVector[0] = new Vector3(vector.x, float.Parse(LabProgram.strValue_tmp), vector.z);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			case KeyType2Vector0Z:
			{
				Vector3 vector = labObj.dNewtonVector[0];
				labObj.dNewtonVector[0] = new Vector3(vector.x, vector.y, float.Parse(LabProgram.strValue_tmp));
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			case KeyType2Vector1X:
			{
				Vector3 vector = labObj.dNewtonVector[1];
				labObj.dNewtonVector[1] = new Vector3(float.Parse(LabProgram.strValue_tmp), vector.y, vector.z);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			case KeyType2Vector1Y:
			{
				Vector3 vector = labObj.dNewtonVector[1];
				labObj.dNewtonVector[1] = new Vector3(vector.x, float.Parse(LabProgram.strValue_tmp), vector.z);
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			case KeyType2Vector1Z:
			{
				Vector3 vector = labObj.dNewtonVector[1];
				labObj.dNewtonVector[1] = new Vector3(vector.x, vector.y, float.Parse(LabProgram.strValue_tmp));
				if (Lab3D.iPlayStation == 0)
				{
					labObj.dNewtonVector0[1] = labObj.dNewtonVector[1];
					PreparObjDatasForRun();
					DealObjDatasInUpdate_Stop();
				}
				isNeedRefresh = true;
				Refresh();
				break;
			}
			}
		}
	}

	/// <summary>
	/// Resets the live state to the stored initial state, covering position, rotation, the vectors
	/// used by the current type and both data values. The transform is then placed at the scaled
	/// initial position. Rotation values are copied but not applied to the transform here.
	/// </summary>
	public void PreparObjDatasForRun()
	{
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		if (iType == 1)
		{
			// Only the vector entries that exist for the type are copied. Any other iType skips
			// the vectors but still resets position and data.
			labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
		}
		else if (iType == 2)
		{
			labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
			labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
		}
		labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
		labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
		// Moving the transform last makes it use the restored coordinates rather than the ones
		// held before the reset.
		base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
	}
}
