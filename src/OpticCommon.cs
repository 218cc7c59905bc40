/*
 * Saves and restores the view state of the optics scene through a BinaryWriter and BinaryReader.
 * The data is a light flag, a 2D/3D mode string and a control-type string, then the main camera
 * position, look-at point and Euler angles as nine values. Load only fills the static fields and
 * does not move the camera.
 */
using UnityEngine;
using System.IO;
/// <summary>
/// 光学公用方法存储类
/// </summary>
public static class OpticCommon{

    //主相机GameObject录入
    public static GameObject CameraMain;

    //是否亮灯
    public static bool LightBool = true;

    //仪器状态
    public static string ModuleState;

    public static string ControlState;
    
    public static float CamMainPos_X;

    public static float CamMainPos_Y;

    public static float CamMainPos_Z;

    public static float CamLokAt_X;

    public static float CamLokAt_Y;

    public static float CamLokAt_Z;

    public static float CamRot_X;

    public static float CamRot_Y;
    public static float CamRot_Z;

    /// <summary>
    /// 保存仪器状态
    /// </summary>
    public static void Save(System.IO.BinaryWriter bw)
    {
        // Requires a GameObject named CameraMain with a Camera component; if Find returns null,
        // the calls that follow throw.
        OpticCommon.CameraMain = GameObject.Find("CameraMain");
        bw.Write(LightBool);
        // An orthographic camera is recorded as "2D", a perspective one as "3D".
        ModuleState = OpticCommon.CameraMain.GetComponent<Camera>().orthographic ? "2D" : "3D";
        ControlState = Lab3D.strTransFormControlType;
        bw.Write(ModuleState);
        bw.Write(ControlState);

        //保存相机位置
        bw.Write(OpticCommon.CameraMain.transform.position.x);
        bw.Write(OpticCommon.CameraMain.transform.position.y);
        bw.Write(OpticCommon.CameraMain.transform.position.z);

        bw.Write(Lab3D.labScene.lookAtPositionNow1.x);
        bw.Write(Lab3D.labScene.lookAtPositionNow1.y);
        bw.Write(Lab3D.labScene.lookAtPositionNow1.z);

        // Unity reports Euler angles in degrees between 0 and 360.
        bw.Write(OpticCommon.CameraMain.transform.eulerAngles.x);
        bw.Write(OpticCommon.CameraMain.transform.eulerAngles.y);
        bw.Write(OpticCommon.CameraMain.transform.eulerAngles.z);
    }
    /// <summary>
    /// 读取仪器状态
    /// </summary>
    /// <param name="br"></param>
    public static void Load(System.IO.BinaryReader br)
    {
        // Must read in the same order Save writes; Load leaves CameraMain unset.
        LightBool = br.ReadBoolean();
        ModuleState = br.ReadString();
        ControlState = br.ReadString();

        CamMainPos_X = br.ReadSingle();
        CamMainPos_Y = br.ReadSingle();
        CamMainPos_Z = br.ReadSingle();

        CamLokAt_X = br.ReadSingle();
        CamLokAt_Y = br.ReadSingle();
        CamLokAt_Z = br.ReadSingle();

        CamRot_X = br.ReadSingle();
        CamRot_Y =  br.ReadSingle();
        CamRot_Z =  br.ReadSingle();
    }

}
