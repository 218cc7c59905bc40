/*
 * Nothing here sets isWaterOver true; ResetState only returns it to false.
 */
using UnityEngine;

// 烧杯倒水：isWaterOver报告水已倒完，ResetState恢复
public class shaobeileidandaoshui : MonoBehaviour
{
    public bool isWaterOver;

    public void ResetState()
    {
        isWaterOver = false;
    }
}
