/*
 * Writes a named property value, parsed from LabProgram.strValue_tmp, onto labObj. For iType 1 it
 * handles Enabled, Visible and posX/posY/posZ; for iType 2 only Enabled and Visible, and any other
 * name does nothing. A position change made while Lab3D.iPlayStation is 0 also becomes the
 * starting value, and PreparObjDatasForRun then copies every starting value back into the live
 * fields.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour {

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		if(iType == 1){
			if(strSubBL != null){
				if(strSubBL == "Enabled"){
					// The text is read as a float and compared against 0.5, so "0.7" sets the flag
					// and "0.3" clears it; float.Parse throws on text it cannot parse.
					if(float.Parse(LabProgram.strValue_tmp) >= 0.5f)
						labObj.isEnable = true;
					else
						labObj.isEnable = false;
				}else if(strSubBL == "Visible"){
					if(float.Parse(LabProgram.strValue_tmp) >= 0.5f)
						labObj.isVisible = true;
					else
						labObj.isVisible = false;
				}else if(strSubBL == "posX"){
					labObj.x = float.Parse(LabProgram.strValue_tmp);
					// In any other iPlayStation state only the transform moves, at the coordinates
					// divided by NewtonCommon.dScale; for example, x = 200 with dScale 100 gives
					// 2.
					if(Lab3D.iPlayStation == 0){
						// x0 must be set first, because PreparObjDatasForRun overwrites x with x0
						// and the new value would otherwise be lost.
						labObj.x0 = labObj.x;
						PreparObjDatasForRun();
						DealObjDatasInUpdate_Stop();
					}else
						transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
					isNeedRefresh = true;
					Refresh();
				}else if(strSubBL == "posY"){
					labObj.y = float.Parse(LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0){
						labObj.y0 = labObj.y;
						PreparObjDatasForRun();
						DealObjDatasInUpdate_Stop();
					}else
						transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
					isNeedRefresh = true;
					Refresh();
				}else if(strSubBL == "posZ"){
					labObj.z = float.Parse(LabProgram.strValue_tmp);
					if(Lab3D.iPlayStation == 0){
						labObj.z0 = labObj.z;
						PreparObjDatasForRun();
						DealObjDatasInUpdate_Stop();
					}else
						transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
					isNeedRefresh = true;
					Refresh();
				}
			}
		}else if(iType == 2){
			if(strSubBL != null){
				if(strSubBL == "Enabled"){
					if(float.Parse(LabProgram.strValue_tmp) >= 0.5f)
						labObj.isEnable = true;
					else
						labObj.isEnable = false;
				}else if(strSubBL == "Visible"){
					if(float.Parse(LabProgram.strValue_tmp) >= 0.5f)
						labObj.isVisible = true;
					else
						labObj.isVisible = false;
				}
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void PreparObjDatasForRun()
	{

		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		// Only iType 1 restores dNewtonVector[0], while dNewtonDatas[0] is restored for every
		// type.
		if(iType == 1)
			labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
		labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

		transform.position = new Vector3((float)(labObj.x/NewtonCommon.dScale), (float)(labObj.y/NewtonCommon.dScale), (float)(labObj.z/NewtonCommon.dScale));
	}
}
