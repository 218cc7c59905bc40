/*
 * Holds one scene's settings for two cameras, the desktop, and the desktop's top and bottom
 * panels, and moves them through a binary stream. Save writes a fixed sequence of strings, ints,
 * floats and booleans, and Load reads that sequence back in the same order, so the two methods
 * must always change together. iniTCamrea applies camera 1's starting field of view, colour, clip
 * planes, position and look-at point to a Unity camera, and derives the camera distance from them.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using static Lab3D;

public partial class LabScene
{
	/// <summary>
	/// Save writes these four flags as consecutive booleans, top panel first and then bottom panel,
	/// and Load reads them back in that order.
	/// </summary>
	public class PanelProperty
	{
		public bool isEnable; //是否可用
		public bool isAuto; //是否自动显示
		public bool isInitShow; //初始是否显示
		public bool isInitLock; //初始是否锁定
	}	

	//其实里面保存的[UL.XML]中的属性
	public string name = "";
	public string instruction = "";
	public string sType = "";
	public int index;
	public float initFieldOfView1Value;

	//全局
	public string cameraType1; //相机1的类型
	public string cameraType2; //相机2的类型
	public float cameraDistance31; //相机1的距离
	public float cameraDistance32; //相机2的距离
	public float initfieldOfView1; //相机1的初始domfieldofview
	public float initfieldOfView2; //相机2的初始domfieldofview
	public float minfieldOfView1;//相机1的最小domfieldofview
	public float maxfieldOfView1;//相机1的最大domfieldofview
	public float minfieldOfView2;//相机2的最小domfieldofview
	public float maxfieldOfView2;//相机2的最大domfieldofview
	public float size1; //相机1的Sizes
	public float size2; //相机2的Sizes
	public float near1; //相机1的近距离
	public float far1;//相机1的远距离
	public float near2;//相机2的近距离
	public float far2;//相机2的远距离
	
	public Color backGroundColor1; //相机1的背景颜色
	public Color backGroundColor2; //相机2的背景颜色
	public bool isCanTranslate1; //相机1是否允许平移
	public bool isCanTranslate2; //相机2是否允许平移
	public bool isCanFocus1; //相机1是否允许聚焦
	public bool isCanFocus2; //相机2是否允许聚焦
	public bool isCanRound1; //相机1是否允许镜头旋转
	public bool isCanRound2; //相机2是否允许镜头旋转
	public bool isCanFY1; //相机1是否允许放缩
	public bool isCanFY2; //相机2是否允许放缩
	/// <summary>
	/// Stored as a float and written with Write(float), so Load reads it with ReadSingle; changing
	/// its type means changing both sides.
	/// </summary>
	public float cameraCount; //代表小窗个数为几个大窗	
	
	//桌面的属性
	public string desktopName = "";	//桌面的名称
	public bool isTCBoxA; //表示包围盒是否为A（暂时没有用了）
	public PanelProperty panelTopProperty = new PanelProperty(); //方向盒子属性
	public PanelProperty panelBottomProperty = new PanelProperty();  //定位盒子属性

	/// <summary>
	/// Only n == 1 is handled; any other value leaves the camera untouched.
	/// </summary>
	public void iniTCamrea(Camera camera,int n)
	{
		if(n == 1)
		{
	    	camera.fieldOfView = initfieldOfView1;
	    	camera.backgroundColor = backGroundColor1;
	    	
	    	camera.nearClipPlane = near1;
	    	camera.farClipPlane = far1;	
	    	
	    	// The position must be set before LookAt, because LookAt turns the camera from
	    	// wherever it currently stands.
	    	camera.transform.position = initCameraPosition1;
	    	
	    	camera.transform.LookAt(initLookAtPosition1);
	    	// The distance is recomputed from the two points rather than loaded, e.g. a camera at
	    	// (0,0,10) looking at the origin gives 10.
	    	cameraDistance31 = Vector3.Distance(initCameraPosition1,initLookAtPosition1);
	    	lookAtPositionNow1 = initLookAtPosition1;
		}
	} 
		
	/// <summary>
	/// Only the fields written here persist; cameraType1/2, cameraDistance31/32, the min/max field
	/// of view, size1/2, near/far handling aside, isTCBoxA and initFieldOfView1Value are not part
	/// of the layout and keep whatever values they had.
	/// </summary>
	public void Save(BinaryWriter bw)
	{
		// BinaryWriter.Write(string) throws on null, so name, instruction, sType and desktopName
		// start as empty strings.
		bw.Write(name);
		bw.Write(instruction);
		bw.Write(sType);
			
		bw.Write(index);
		bw.Write(cameraCount);
			
		//相机(公共相机)
		bw.Write(initCameraPosition1.x);
		bw.Write(initCameraPosition1.y);
		bw.Write(initCameraPosition1.z);
		bw.Write(initCameraPosition2.x);
		bw.Write(initCameraPosition2.y);
		bw.Write(initCameraPosition2.z);
		bw.Write(initLookAtPosition1.x);
		bw.Write(initLookAtPosition1.y);
		bw.Write(initLookAtPosition1.z);
		bw.Write(initLookAtPosition2.x);
		bw.Write(initLookAtPosition2.y);
		bw.Write(initLookAtPosition2.z);
		bw.Write(initfieldOfView1);
		bw.Write(initfieldOfView2);
			
		// The clip planes go out as near1, near2, far1, far2, not in field-declaration order, and
		// Load must match this interleaving.
		bw.Write(near1);
		bw.Write(near2);
		bw.Write(far1);
		bw.Write(far2);
		// Each colour is split into four floats in r, g, b, a order.
		bw.Write(backGroundColor1.r);
		bw.Write(backGroundColor1.g);
		bw.Write(backGroundColor1.b);
		bw.Write(backGroundColor1.a);
			
		bw.Write(backGroundColor2.r);
		bw.Write(backGroundColor2.g);
		bw.Write(backGroundColor2.b);
		bw.Write(backGroundColor2.a);
			
		//按钮
		bw.Write(isCanTranslate1);
		bw.Write(isCanTranslate2);
		bw.Write(isCanFocus1);
		bw.Write(isCanFocus2);
		bw.Write(isCanRound1);
		bw.Write(isCanRound2);
		bw.Write(isCanFY1);
		bw.Write(isCanFY2);
			
		//桌面
		bw.Write(desktopName);
		bw.Write(desktopPosition.x);
		bw.Write(desktopPosition.y);
		bw.Write(desktopPosition.z);
		bw.Write(desktopScale.x);
		bw.Write(desktopScale.y);
		bw.Write(desktopScale.z);
		bw.Write(desktopMin.x);
		bw.Write(desktopMin.y);
		bw.Write(desktopMin.z);
		bw.Write(desktopMax.x);
		bw.Write(desktopMax.y);
		bw.Write(desktopMax.z);
			
		//桌面的面板属性
		bw.Write(panelTopProperty.isEnable);
		bw.Write(panelTopProperty.isAuto);
		bw.Write(panelTopProperty.isInitShow);
		bw.Write(panelTopProperty.isInitLock);
			
		bw.Write(panelBottomProperty.isEnable);
		bw.Write(panelBottomProperty.isAuto);
		bw.Write(panelBottomProperty.isInitShow);
		bw.Write(panelBottomProperty.isInitLock);
	}
	
	/// <summary>
	/// Every read must mirror Save's sequence exactly: a single skipped or reordered value shifts
	/// every later read, and a short stream throws EndOfStreamException partway, leaving the
	/// earlier fields already overwritten.
	/// </summary>
	public void Load(BinaryReader br)
	{
			//通用
			name = br.ReadString();
			instruction = br.ReadString();
			sType = br.ReadString();
			
			index = br.ReadInt32();
			cameraCount = br.ReadSingle();
			
			//相机(公共相机)
			initCameraPosition1.x = br.ReadSingle();
			initCameraPosition1.y = br.ReadSingle();
			initCameraPosition1.z = br.ReadSingle();
			initCameraPosition2.x = br.ReadSingle();
			initCameraPosition2.y = br.ReadSingle();
			initCameraPosition2.z = br.ReadSingle();
			initLookAtPosition1.x = br.ReadSingle();
			initLookAtPosition1.y = br.ReadSingle();
			initLookAtPosition1.z = br.ReadSingle();
			initLookAtPosition2.x = br.ReadSingle();
			initLookAtPosition2.y = br.ReadSingle();
			initLookAtPosition2.z = br.ReadSingle();
			initfieldOfView1 = br.ReadSingle();	
			initfieldOfView2 = br.ReadSingle();
			
			near1 = br.ReadSingle();
			near2 = br.ReadSingle();
			far1 = br.ReadSingle();
			far2 = br.ReadSingle();
			// backGroundColor1 is a Color field, so its components can be assigned in place.
			backGroundColor1.r = br.ReadSingle();
			backGroundColor1.g = br.ReadSingle();
			backGroundColor1.b = br.ReadSingle();
			backGroundColor1.a = br.ReadSingle();
			
			backGroundColor2.r = br.ReadSingle();
			backGroundColor2.g = br.ReadSingle();
			backGroundColor2.b = br.ReadSingle();
			backGroundColor2.a = br.ReadSingle();
			
			//按钮
			isCanTranslate1 = br.ReadBoolean();
			isCanTranslate2 = br.ReadBoolean();
			isCanFocus1 = br.ReadBoolean();
			isCanFocus2 = br.ReadBoolean();
			isCanRound1 = br.ReadBoolean();
			isCanRound2 = br.ReadBoolean();
			isCanFY1 = br.ReadBoolean();
			isCanFY2 = br.ReadBoolean();
			
			//桌面
			desktopName = br.ReadString();
			desktopPosition.x = br.ReadSingle();
			desktopPosition.y = br.ReadSingle();
			desktopPosition.z = br.ReadSingle();
			desktopScale.x = br.ReadSingle();
			desktopScale.y = br.ReadSingle();
			desktopScale.z = br.ReadSingle();
			desktopMin.x = br.ReadSingle();
			desktopMin.y = br.ReadSingle();
			desktopMin.z = br.ReadSingle();
			desktopMax.x = br.ReadSingle();
			desktopMax.y = br.ReadSingle();
			desktopMax.z = br.ReadSingle();
			
			//桌面的面板信息
			panelTopProperty.isEnable = br.ReadBoolean();
			panelTopProperty.isAuto = br.ReadBoolean();
			panelTopProperty.isInitShow = br.ReadBoolean();
			panelTopProperty.isInitLock = br.ReadBoolean();
			
			panelBottomProperty.isEnable = br.ReadBoolean();
			panelBottomProperty.isAuto = br.ReadBoolean();
			panelBottomProperty.isInitShow = br.ReadBoolean();
			panelBottomProperty.isInitLock = br.ReadBoolean();
	}
}
