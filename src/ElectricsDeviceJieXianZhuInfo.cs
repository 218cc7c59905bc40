/*
 * Data holder with no behavior that groups a gmeJieXianZhu object, its device object, a number, a
 * list of world-space points and a CircuitNode.
 */
using Lab.Electrics;
using Lab.Electrics.Kernel;
using System.Collections.Generic;
using UnityEngine;

public class ElectricsDeviceJieXianZhuInfo
{
    public UnityEngine.GameObject gmeJieXianZhu;
    /// <summary>
    /// 设备
    /// </summary>
    public GameObject DeviceObjcet;
    /// <summary>
    /// 序号
    /// </summary>
    public int iNumber;
    /// <summary>
    /// 节线点的新的世界坐标
    /// </summary>
    public List<Vector3> Points = new List<Vector3>();
    public Lab.Electrics.Kernel.CircuitNode Node;

}
