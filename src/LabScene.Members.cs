/*
 * Adds camera and desktop fields to LabScene: the start, scripted, operating and restore views of
 * camera 1, the box its position may reach, and the desktop's place, scale and bounds.
 */
using UnityEngine;

/// <summary>
/// 场景信息（续）：相机1的位置、注视点与范围，桌面的位置与范围
/// </summary>
public partial class LabScene
{
	//相机
	public Vector3 initCameraPosition1;     //相机1的初始位置
	public Vector3 initCameraPosition2;
	public Vector3 initLookAtPosition1;     //相机1的初始注视点
	public Vector3 initLookAtPosition2;
	public Vector3 lookAtPositionNow1;      //相机1当前的注视点
	/// <summary>
	/// The default reach is a cube centred on the origin, from −1000 to 1000 on each axis.
	/// </summary>
	public Vector3 minCameraPosition1 = new Vector3(-1000f, -1000f, -1000f); //相机1可到达的范围
	public Vector3 maxCameraPosition1 = new Vector3(1000f, 1000f, 1000f);
	public Vector3 initPosition1Value;      //场景脚本给出的初始位置
	public Vector3 initLookAtPosition1Value;
	public Vector3 operatePosition1Value;   //操作视角
	public Vector3 operateLookAtPosition1Value;
	public float operateFieldOfView1Value;
	public Vector3 cameraPosition1;         //恢复视角时用
	public float fFieldOfView1;
	public bool orthographic1;
	public Vector3 screenPosition;          //原点在屏幕上的位置
	public Quaternion rotation;
	public float fSize;
	public float size;

	//桌面
	public Vector3 desktopPosition;
	public Vector3 desktopScale;
	public Vector3 desktopMin;              //桌面范围
	public Vector3 desktopMax;
}
