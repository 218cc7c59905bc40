/*
 * Copies values read by position from Lab3D.propertySets into labObj's name, integer slots,
 * position and rotation, then prepares its run data.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // Reads must follow this order: slots 0, 2, 7, 12 and 16 are skipped, the name is at 1,
        // intDates use 3–6 and 8–11, position 13–15 and rotation 17–19, so at least 20 entries are
        // needed.
        int index = 0;
        index++;
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        index++;
        // The cast truncates toward zero: 3.7 becomes 3.
        labObj.intDates[0] = (int)Lab3D.propertySets[index++].dProperty;
        labObj.intDates[1] = (int)Lab3D.propertySets[index++].dProperty;
        labObj.intDates[2] = (int)Lab3D.propertySets[index++].dProperty;
        labObj.intDates[3] = (int)Lab3D.propertySets[index++].dProperty;
        index++;
        labObj.intDates[4] = (int)Lab3D.propertySets[index++].dProperty;
        labObj.intDates[5] = (int)Lab3D.propertySets[index++].dProperty;
        labObj.intDates[6] = (int)Lab3D.propertySets[index++].dProperty;
        labObj.intDates[7] = (int)Lab3D.propertySets[index++].dProperty;
        index++;
        labObj.x0 = Lab3D.propertySets[index++].dProperty;
        labObj.y0 = Lab3D.propertySets[index++].dProperty;
        labObj.z0 = Lab3D.propertySets[index++].dProperty;
        index++;
        labObj.rx0 = Lab3D.propertySets[index++].dProperty;
        labObj.ry0 = Lab3D.propertySets[index++].dProperty;
        labObj.rz0 = Lab3D.propertySets[index++].dProperty;
        // Called last so it sees every updated field.
        PreparObjDatasForRun();
    }
}
