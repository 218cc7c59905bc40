/*
 * Each frame, processes object data, sets labObj's axis limit types by main camera projection,
 * then has Lab3D fix its position and velocity.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// 光具座拖拽控制脚本
/// </summary>
public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    /// <summary>
    /// Both start true, so the first frame applies whichever branch fits; later each branch runs
    /// only when the projection changes.
    /// </summary>
    private bool Is2D = true, Is3D = true;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();

        //透视相机且标记为3D时，切换为2D的限制
        if (!UnityEngine.Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        //正交相机且标记为2D时，切换为3D的限制
        else if (UnityEngine.Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
