/*
 * Holds one lab object's state (names, flags, start transform, per-axis limit types with min and
 * max vectors, generic data lists, text settings and link lists) and moves it through a binary
 * stream. Save and Load mirror each other field by field, each list prefixed by its count, and
 * both end with SubSave or SubLoad, so a subclass appends its own data after the base data. Copy
 * moves the loaded values onto a newly created object and ends with SubCopy. Scene references such
 * as gmeObj, labMenu and the projection objects are neither written nor copied.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 实验室物体的基类：每个放进实验台的物体都有一个，登记在Lab3D.labObjs里。
/// Save 与 Load 必须按同样的次序读写；子类在后面接着写自己的 SubSave / SubLoad。
/// </summary>
public class LabObject
{
	//限定类型：0=不限定 1=固定在最小值 2=限定在最小最大值之间（见Lab3D.FixPosition）
	public static class LimitType
	{
		public const int FREE = 1;
		public const int NO = 2;
	}

	public static class LIMIT_TYPE
	{
		public const int NONE = 0;
		public const int MANUAL_OPTION = 2;
	}

	public static class LimitMoveType
	{
		public const int Fixed = 0;
	}

	//菜单项状态（与LabMenu.iMenuState的值相同）
	public enum MenuState
	{
		normal = 2
	}

	public string name = string.Empty;             //物体名称，与gmeObj.name相同
	public string showName = string.Empty;         //显示名称
	public string prefabName = string.Empty;       //加载文件时用来创建物体的预制体
	public string type = string.Empty;
	public string parentName = string.Empty;
	public string settingDialogName = string.Empty; //属性对话框预制体
	/// <summary>
	/// Every new instance gets a fresh random value, but Load and Copy overwrite it with the saved
	/// one, so a reloaded object keeps the identity it was saved with.
	/// </summary>
	public string guid = System.Guid.NewGuid().ToString(); //绝对编号
	/// <summary>
	/// Not written by Save and not touched by Copy; the created object keeps its own.
	/// </summary>
	public GameObject gmeObj;

	/// <summary>
	/// Not saved and not copied.
	/// </summary>
	public LabMenu labMenu;
	public bool isMenuEnable;
	public bool isVisible = true;
	public bool isEnable = true;
	public bool isInitVisible = true;
	public bool isInitEnable = true;
	public bool isMouseOperateEnable = true;
	/// <summary>
	/// These three flags are not written by Save, so after a load they keep whatever the instance
	/// already had.
	/// </summary>
	public bool isChanged;
	public bool isPlayerControlSelected;
	public bool isUpdatedLinkTosPosition;
	public int iSelectOrder;

	public bool isRigidbody;
	public bool isUseGravity;
	public bool isKinematic;
	public bool isCastShadows;
	public bool isSeparateXZ;
	public float mass;

	/// <summary>
	/// The start transform is saved and copied; for a new instance all three are the zero vector
	/// until set.
	/// </summary>
	public Vector3 position0;
	public Vector3 eulerAngles0;
	public Vector3 scale0;

	/// <summary>
	/// Twelve codes, one per X, Y and Z axis of position (P), Euler angles (E), velocity (V) and
	/// angular velocity (AV), each group paired with the min and max vectors below. They are
	/// written and read in this exact order.
	/// </summary>
	public int limitPXType;
	public int limitPYType;
	public int limitPZType;
	public int limitEXType;
	public int limitEYType;
	public int limitEZType;
	public int limitVXType;
	public int limitVYType;
	public int limitVZType;
	public int limitAVXType;
	public int limitAVYType;
	public int limitAVZType;
	public Vector3 limitMinPosition;
	public Vector3 limitMaxPosition;
	public Vector3 limitMinEulerAngles;
	public Vector3 limitMaxEulerAngles;
	public Vector3 limitMinVelocity;
	public Vector3 limitMaxVelocity;
	public Vector3 limitMinAngleVelocity;
	public Vector3 limitMaxAngleVelocity;

	//各物体自己的数据
	public List<int> intDates = new List<int>();
	/// <summary>
	/// Save writes the lists in the order int, float, string, bool, Vector3, Color, each preceded
	/// by its count.
	/// </summary>
	public List<float> floatDates = new List<float>();
	public List<string> strDates = new List<string>();
	public List<bool> boolDates = new List<bool>();
	public List<Vector3> vector3Dates = new List<Vector3>();
	public List<Color> colorDates = new List<Color>();
	/// <summary>
	/// Written right after the data lists.
	/// </summary>
	public float fSwitch1;
	public float fSwitch2;

	//速度分量投影（删除物体时一并删除）
	public LabObjectBxivProject bxivProject;
	/// <summary>
	/// Like bxivProject, the three cross objects are object references that neither Save nor Copy
	/// includes.
	/// </summary>
	public LabObject vectorXCross;
	public LabObject vectorYCross;
	public LabObject vectorZCross;

	//文字
	public string textString = string.Empty;
	public float textSize;
	public Color textColor;
	public Color textBGColor;
	public Color textShadowColor;
	public string textFont = string.Empty;
	public string textFontStyle = string.Empty;
	public float textLineSpace;
	public bool isTextActive;
	public bool isTextShadow;
	public bool isText3D;
	public bool isTextPositionLock;
	public int iTextLookAtType;
	public Vector3 textPosition;
	public Vector3 textEulerAngles;
	public float fShadowDeep;
	/// <summary>
	/// Only this display-name text is saved; labObjTextLink below is an object reference and is not
	/// written.
	/// </summary>
	public string strTextLinkOtherObjectShowName = string.Empty;
	public LabObject labObjTextLink;

	//联系
	public List<Lab3D.LinkByProperty> linkByPropertys = new List<Lab3D.LinkByProperty>();
	/// <summary>
	/// All four link lists are saved, but Copy takes only linkedTos and linkedBys.
	/// </summary>
	public List<Lab3D.LinkToProperty> linkToPropertys = new List<Lab3D.LinkToProperty>();
	public List<Lab3D.LinkedTo> linkedTos = new List<Lab3D.LinkedTo>();
	public List<Lab3D.LinkedBy> linkedBys = new List<Lab3D.LinkedBy>();
	/// <summary>
	/// Neither saved nor copied.
	/// </summary>
	public List<GameObject> gmeLinkByColliders = new List<GameObject>();

	/// <summary>
	/// The runtime class name, so a LabObjectBxivProject instance reports "LabObjectBxivProject"
	/// even through a LabObject reference.
	/// </summary>
	public string strClassName
	{
		get { return GetType().Name; }
	}

	public void Save(BinaryWriter bw)
	{
		// Every string field must be non-null here, because BinaryWriter.Write(string) throws on
		// null; the fields start as string.Empty. Any change to this order must be repeated in
		// Load.
		bw.Write(name);
		bw.Write(showName);
		bw.Write(prefabName);
		bw.Write(type);
		bw.Write(parentName);
		bw.Write(settingDialogName);
		bw.Write(guid);

		bw.Write(isMenuEnable);
		bw.Write(isVisible);
		bw.Write(isEnable);
		bw.Write(isInitVisible);
		bw.Write(isInitEnable);
		bw.Write(isMouseOperateEnable);
		bw.Write(iSelectOrder);
		bw.Write(isRigidbody);
		bw.Write(isUseGravity);
		bw.Write(isKinematic);
		bw.Write(isCastShadows);
		bw.Write(isSeparateXZ);
		bw.Write(mass);

		// Vectors and colors go through the Lab3D helpers, and Load reads them back with the
		// matching LoadVector3 and LoadColor.
		Lab3D.SaveVector3(bw, position0);
		Lab3D.SaveVector3(bw, eulerAngles0);
		Lab3D.SaveVector3(bw, scale0);

		bw.Write(limitPXType); bw.Write(limitPYType); bw.Write(limitPZType);
		bw.Write(limitEXType); bw.Write(limitEYType); bw.Write(limitEZType);
		bw.Write(limitVXType); bw.Write(limitVYType); bw.Write(limitVZType);
		bw.Write(limitAVXType); bw.Write(limitAVYType); bw.Write(limitAVZType);
		Lab3D.SaveVector3(bw, limitMinPosition);
		Lab3D.SaveVector3(bw, limitMaxPosition);
		Lab3D.SaveVector3(bw, limitMinEulerAngles);
		Lab3D.SaveVector3(bw, limitMaxEulerAngles);
		Lab3D.SaveVector3(bw, limitMinVelocity);
		Lab3D.SaveVector3(bw, limitMaxVelocity);
		Lab3D.SaveVector3(bw, limitMinAngleVelocity);
		Lab3D.SaveVector3(bw, limitMaxAngleVelocity);

		//数据：每个集合先写个数
		bw.Write(intDates.Count);
		foreach (int i in intDates) bw.Write(i);
		bw.Write(floatDates.Count);
		foreach (float f in floatDates) bw.Write(f);
		bw.Write(strDates.Count);
		foreach (string s in strDates) bw.Write(s);
		bw.Write(boolDates.Count);
		foreach (bool b in boolDates) bw.Write(b);
		bw.Write(vector3Dates.Count);
		foreach (Vector3 v in vector3Dates) Lab3D.SaveVector3(bw, v);
		bw.Write(colorDates.Count);
		foreach (Color c in colorDates) Lab3D.SaveColor(bw, c);
		bw.Write(fSwitch1);
		bw.Write(fSwitch2);

		//文字
		bw.Write(textString);
		bw.Write(textSize);
		Lab3D.SaveColor(bw, textColor);
		Lab3D.SaveColor(bw, textBGColor);
		Lab3D.SaveColor(bw, textShadowColor);
		bw.Write(textFont);
		bw.Write(textFontStyle);
		bw.Write(textLineSpace);
		bw.Write(isTextActive);
		bw.Write(isTextShadow);
		bw.Write(isText3D);
		bw.Write(isTextPositionLock);
		bw.Write(iTextLookAtType);
		Lab3D.SaveVector3(bw, textPosition);
		Lab3D.SaveVector3(bw, textEulerAngles);
		bw.Write(fShadowDeep);
		bw.Write(strTextLinkOtherObjectShowName);

		//联系
		bw.Write(linkByPropertys.Count);
		// Each link writes itself; Load creates a new instance per entry and calls its Load at the
		// same point.
		foreach (Lab3D.LinkByProperty p in linkByPropertys) p.Save(bw);
		bw.Write(linkToPropertys.Count);
		foreach (Lab3D.LinkToProperty p in linkToPropertys) p.Save(bw);
		bw.Write(linkedTos.Count);
		foreach (Lab3D.LinkedTo p in linkedTos) p.Save(bw);
		bw.Write(linkedBys.Count);
		foreach (Lab3D.LinkedBy p in linkedBys) p.Save(bw);

		// Last, so subclass data follows all base data in the stream.
		SubSave(bw);
	}

	public void Load(BinaryReader br)
	{
		// i and n are shared counters for all list reads below.
		int i, n;

		// Reads in Save's order; one field out of step shifts every later read.
		name = br.ReadString();
		showName = br.ReadString();
		prefabName = br.ReadString();
		type = br.ReadString();
		parentName = br.ReadString();
		settingDialogName = br.ReadString();
		guid = br.ReadString();

		isMenuEnable = br.ReadBoolean();
		isVisible = br.ReadBoolean();
		isEnable = br.ReadBoolean();
		isInitVisible = br.ReadBoolean();
		isInitEnable = br.ReadBoolean();
		isMouseOperateEnable = br.ReadBoolean();
		iSelectOrder = br.ReadInt32();
		isRigidbody = br.ReadBoolean();
		isUseGravity = br.ReadBoolean();
		isKinematic = br.ReadBoolean();
		isCastShadows = br.ReadBoolean();
		isSeparateXZ = br.ReadBoolean();
		mass = br.ReadSingle();

		Lab3D.LoadVector3(br, out position0);
		Lab3D.LoadVector3(br, out eulerAngles0);
		Lab3D.LoadVector3(br, out scale0);

		limitPXType = br.ReadInt32(); limitPYType = br.ReadInt32(); limitPZType = br.ReadInt32();
		limitEXType = br.ReadInt32(); limitEYType = br.ReadInt32(); limitEZType = br.ReadInt32();
		limitVXType = br.ReadInt32(); limitVYType = br.ReadInt32(); limitVZType = br.ReadInt32();
		limitAVXType = br.ReadInt32(); limitAVYType = br.ReadInt32(); limitAVZType = br.ReadInt32();
		Lab3D.LoadVector3(br, out limitMinPosition);
		Lab3D.LoadVector3(br, out limitMaxPosition);
		Lab3D.LoadVector3(br, out limitMinEulerAngles);
		Lab3D.LoadVector3(br, out limitMaxEulerAngles);
		Lab3D.LoadVector3(br, out limitMinVelocity);
		Lab3D.LoadVector3(br, out limitMaxVelocity);
		Lab3D.LoadVector3(br, out limitMinAngleVelocity);
		Lab3D.LoadVector3(br, out limitMaxAngleVelocity);

		Vector3 v;
		Color c;
		// Each list is cleared before reading, so loading into a used object replaces its data:
		// saved intDates [3, 5] are stored as count 2, then 3 and 5, and come back as exactly
		// those two.
		intDates.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) intDates.Add(br.ReadInt32());
		floatDates.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) floatDates.Add(br.ReadSingle());
		strDates.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) strDates.Add(br.ReadString());
		boolDates.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) boolDates.Add(br.ReadBoolean());
		vector3Dates.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) { Lab3D.LoadVector3(br, out v); vector3Dates.Add(v); }
		colorDates.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) { Lab3D.LoadColor(br, out c); colorDates.Add(c); }
		fSwitch1 = br.ReadSingle();
		fSwitch2 = br.ReadSingle();

		textString = br.ReadString();
		textSize = br.ReadSingle();
		Lab3D.LoadColor(br, out textColor);
		Lab3D.LoadColor(br, out textBGColor);
		Lab3D.LoadColor(br, out textShadowColor);
		textFont = br.ReadString();
		textFontStyle = br.ReadString();
		textLineSpace = br.ReadSingle();
		isTextActive = br.ReadBoolean();
		isTextShadow = br.ReadBoolean();
		isText3D = br.ReadBoolean();
		isTextPositionLock = br.ReadBoolean();
		iTextLookAtType = br.ReadInt32();
		Lab3D.LoadVector3(br, out textPosition);
		Lab3D.LoadVector3(br, out textEulerAngles);
		fShadowDeep = br.ReadSingle();
		strTextLinkOtherObjectShowName = br.ReadString();

		linkByPropertys.Clear();
		n = br.ReadInt32();
		// A fresh link object is created for each entry and fills itself from the stream.
		for (i = 0; i < n; i++) { Lab3D.LinkByProperty p = new Lab3D.LinkByProperty(); p.Load(br); linkByPropertys.Add(p); }
		linkToPropertys.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) { Lab3D.LinkToProperty p = new Lab3D.LinkToProperty(); p.Load(br); linkToPropertys.Add(p); }
		linkedTos.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) { Lab3D.LinkedTo p = new Lab3D.LinkedTo(); p.Load(br); linkedTos.Add(p); }
		linkedBys.Clear();
		n = br.ReadInt32();
		for (i = 0; i < n; i++) { Lab3D.LinkedBy p = new Lab3D.LinkedBy(); p.Load(br); linkedBys.Add(p); }

		// Reads what SubSave wrote, at the same point.
		SubLoad(br);
	}

	/// <summary>
	/// 把读出的物体的值拷贝到刚创建的物体上：gmeObj、菜单和联系属性（由物体脚本设定）保持不变。
	/// </summary>
	public void Copy(LabObject from)
	{
		// Vector3 and Color are structs, so these assignments copy the values.
		name = from.name;
		showName = from.showName;
		prefabName = from.prefabName;
		type = from.type;
		parentName = from.parentName;
		settingDialogName = from.settingDialogName;
		guid = from.guid;

		isMenuEnable = from.isMenuEnable;
		isVisible = from.isVisible;
		isEnable = from.isEnable;
		isInitVisible = from.isInitVisible;
		isInitEnable = from.isInitEnable;
		isMouseOperateEnable = from.isMouseOperateEnable;
		iSelectOrder = from.iSelectOrder;
		isRigidbody = from.isRigidbody;
		isUseGravity = from.isUseGravity;
		isKinematic = from.isKinematic;
		isCastShadows = from.isCastShadows;
		isSeparateXZ = from.isSeparateXZ;
		mass = from.mass;

		position0 = from.position0;
		eulerAngles0 = from.eulerAngles0;
		scale0 = from.scale0;

		limitPXType = from.limitPXType; limitPYType = from.limitPYType; limitPZType = from.limitPZType;
		limitEXType = from.limitEXType; limitEYType = from.limitEYType; limitEZType = from.limitEZType;
		limitVXType = from.limitVXType; limitVYType = from.limitVYType; limitVZType = from.limitVZType;
		limitAVXType = from.limitAVXType; limitAVYType = from.limitAVYType; limitAVZType = from.limitAVZType;
		limitMinPosition = from.limitMinPosition;
		limitMaxPosition = from.limitMaxPosition;
		limitMinEulerAngles = from.limitMinEulerAngles;
		limitMaxEulerAngles = from.limitMaxEulerAngles;
		limitMinVelocity = from.limitMinVelocity;
		limitMaxVelocity = from.limitMaxVelocity;
		limitMinAngleVelocity = from.limitMinAngleVelocity;
		limitMaxAngleVelocity = from.limitMaxAngleVelocity;

		// Each list keeps its own List instance and takes a copy of the entries, so later changes
		// to the lists of from do not reach this object.
		intDates.Clear(); intDates.AddRange(from.intDates);
		floatDates.Clear(); floatDates.AddRange(from.floatDates);
		strDates.Clear(); strDates.AddRange(from.strDates);
		boolDates.Clear(); boolDates.AddRange(from.boolDates);
		vector3Dates.Clear(); vector3Dates.AddRange(from.vector3Dates);
		colorDates.Clear(); colorDates.AddRange(from.colorDates);
		fSwitch1 = from.fSwitch1;
		fSwitch2 = from.fSwitch2;

		textString = from.textString;
		textSize = from.textSize;
		textColor = from.textColor;
		textBGColor = from.textBGColor;
		textShadowColor = from.textShadowColor;
		textFont = from.textFont;
		textFontStyle = from.textFontStyle;
		textLineSpace = from.textLineSpace;
		isTextActive = from.isTextActive;
		isTextShadow = from.isTextShadow;
		isText3D = from.isText3D;
		isTextPositionLock = from.isTextPositionLock;
		iTextLookAtType = from.iTextLookAtType;
		textPosition = from.textPosition;
		textEulerAngles = from.textEulerAngles;
		fShadowDeep = from.fShadowDeep;
		strTextLinkOtherObjectShowName = from.strTextLinkOtherObjectShowName;

		// Only these two link lists are copied; gmeLinkByColliders is not.
		linkedTos.Clear(); linkedTos.AddRange(from.linkedTos);
		linkedBys.Clear(); linkedBys.AddRange(from.linkedBys);

		// Runs after all base fields are set.
		SubCopy(from);
	}

	//子类的读写与拷贝
	public virtual void SubSave(BinaryWriter bw)
	{
	}

	/// <summary>
	/// An override must read exactly what the matching SubSave wrote, in the same order; the base
	/// reads nothing.
	/// </summary>
	public virtual void SubLoad(BinaryReader br)
	{
	}

	/// <summary>
	/// The base copies nothing extra.
	/// </summary>
	public virtual void SubCopy(LabObject from)
	{
	}
}

//物体的速度分量投影：X、Y、Z分量与合速度
public class LabObjectBxivProject : LabObject
{
	/// <summary>
	/// These four references are outside Save, Load and Copy, and the class does not override
	/// SubSave, so only base data is stored for it.
	/// </summary>
	public GameObject gmeXV;
	public GameObject gmeYV;
	public GameObject gmeZV;
	public GameObject gmeResultantV;
}
