/*
 * Reads the values edited in the shared Lab3D.propertySets list back into labObj, with a different
 * slot layout for each iType. Each branch walks the list with a running index, turns panel show
 * names into object names in strDates, and resolves those into LabObjectNewton references. It then
 * copies numbers and colors and calls DealObjDatasInUpdate_Stop. The reads are positional, so slot
 * order alone ties each value to its field.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{
    private void ApplyPropertyPanel()
    {
        int i;
        string str0, str1;
        int j;
        string str2, str3;
        // Set before the branch, so the flag is raised even when iType is neither 1 nor 2.
        isNeedRefresh = true;
        if (iType == 1)
        {
            i = 0;
            // Slot 0 is skipped, so the first read is slot 1 (the show name).
            i++;
            labObj.showName = Lab3D.propertySets[i++].strProperty;
            str0 = Lab3D.propertySets[i++].strProperty;
            // An unmatched show name stores an empty name, and the `as` cast leaves the reference
            // null whenever the lookup result is not a LabObjectNewton.
            if (Lab3D.FindLabObjectByShowName(str0) != null)
            {
                labObj.strDates[1] = Lab3D.FindLabObjectByShowName(str0).name;
            }
            else
            {
                labObj.strDates[1] = "";
            }
            labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
            labObj.labObjHuaLun1 = labObjHuaLun1;
            str0 = Lab3D.propertySets[i++].strProperty;
            if (Lab3D.FindLabObjectByShowName(str0) != null)
            {
                labObj.strDates[2] = Lab3D.FindLabObjectByShowName(str0).name;
            }
            else
            {
                labObj.strDates[2] = "";
            }
            labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
            labObj.labObjHuaLun2 = labObjHuaLun2;
            str1 = Lab3D.propertySets[i++].strProperty;
            if (Lab3D.FindLabObjectByShowName(str1) != null)
            {
                // The fourth slot fills strDates[0], so panel order (1, 2, 0) differs from array
                // order.
                labObj.strDates[0] = Lab3D.FindLabObjectByShowName(str1).name;
            }
            else
            {
                labObj.strDates[0] = "";
            }
            labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
            // Writing the edited start value into both arrays resets the current value to it.
            labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
            // This slot is stepped over without being read, as is the one before the position
            // block.
            i++;
            labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
            labObj.colObject = Lab3D.propertySets[i++].colProperty;
            labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
            i++;
            labObj.x0 = Lab3D.propertySets[i++].dProperty;
            labObj.y0 = Lab3D.propertySets[i++].dProperty;
            labObj.z0 = Lab3D.propertySets[i++].dProperty;
            // Stored coordinates are divided by NewtonCommon.dScale for scene units, e.g. x0 = 250
            // with a scale of 100 gives x = 2.5.
            transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            DealObjDatasInUpdate_Stop();
        }
        else if (iType == 2)
        {
            j = 0;
            j++;
            labObj.showName = Lab3D.propertySets[j++].strProperty;
            str2 = Lab3D.propertySets[j++].strProperty;
            if (Lab3D.FindLabObjectByShowName(str2) != null)
            {
                labObj.strDates[0] = Lab3D.FindLabObjectByShowName(str2).name;
            }
            else
            {
                labObj.strDates[0] = "";
            }
            // Here the first name slot fills strDates[0], then 2, 3 and 1, unlike the iType 1
            // layout.
            labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
            str3 = Lab3D.propertySets[j++].strProperty;
            if (Lab3D.FindLabObjectByShowName(str3) != null)
            {
                labObj.strDates[2] = Lab3D.FindLabObjectByShowName(str3).name;
            }
            else
            {
                labObj.strDates[2] = "";
            }
            labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
            labObj.labObjHuaLun1 = labObjHuaLun1;
            str3 = Lab3D.propertySets[j++].strProperty;
            if (Lab3D.FindLabObjectByShowName(str3) != null)
            {
                labObj.strDates[3] = Lab3D.FindLabObjectByShowName(str3).name;
            }
            else
            {
                labObj.strDates[3] = "";
            }
            labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[3]) as LabObjectNewton;
            labObj.labObjHuaLun2 = labObjHuaLun2;
            str2 = Lab3D.propertySets[j++].strProperty;
            if (Lab3D.FindLabObjectByShowName(str2) != null)
            {
                labObj.strDates[1] = Lab3D.FindLabObjectByShowName(str2).name;
            }
            else
            {
                labObj.strDates[1] = "";
            }
            labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
            // If both references are the same object, including both null, the second link is
            // cleared so it is not held twice.
            if (ReferenceEquals(labObjOther1, labObjOther2))
            {
                labObj.strDates[1] = "";
                labObjOther2 = null;
            }
            // One slot is skipped before the color.
            j++;
            labObj.colObject = Lab3D.propertySets[j++].colProperty;
            labObj.floatDates[0] = Lab3D.propertySets[j++].fProperty;
            DealObjDatasInUpdate_Stop();
        }
        // Runs for every iType, after the branch has updated labObj.
        Refresh();
    }
}
