///
///	LabQJX.cs 自定义快捷栏
///

using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using static Lab3D;

public class LabQJX
{
	/// <summary>
	/// One record per shortcut on the bar. subPanelQJX, gmeCenter and isAlphaing are not written by
	/// Save, so after Load they hold their defaults (null, null, false).
	/// </summary>
	public class QJXButton
	{
		public string prefabBtnName; //预制体快捷按钮名称
		public string gmeObjBtnName; //Gme物体快捷按钮名称
		public string gmeObjPrefabName;	//Gme物体的名称
		public string subPanelQJX; //各个子面板
		
		public int type; //属性对应的mode
		public Vector2 anchoredPosition; //预制体快捷按钮和gme物体快捷按钮的位置
		public GameObject gmeCenter; //预制体的中心
		public int Count0; //预制体快捷按钮的个数
		public int Count;//gme物体快捷按钮的个数
		public bool isCreating; //标志是否正在创建中
		public bool isAlphaing; //是否正在变换透明度
		public TranslateControl translateControl; //gme物体才有的变换矩阵数据
	}
	
	public float left;	//对应HOT.XML 中的Left
	public float width;	//对应HOT.XML 中的width
	
	public Vector2 AnchoredPosition0;	//left0和top0对应的position
	public Vector2 AnchoredPosition;
	
	public List<QJXButton> buttons = new List<QJXButton>();	//快捷栏上所有的物体（包括预制体和gme物体）
	
	//快捷栏上各个快捷子面板
	public string currentSubPanelQJX;
	
	/// <summary>
	/// Layout: left, width and AnchoredPosition0 as four floats, then the button count as an Int32,
	/// then each button's fields in the order below. AnchoredPosition and currentSubPanelQJX are
	/// not saved.
	/// </summary>
	public void Save(BinaryWriter bw)
	{
		bw.Write(left);
		bw.Write(width);
		bw.Write(AnchoredPosition0.x);
		bw.Write(AnchoredPosition0.y);
		
		bw.Write(buttons.Count);
		foreach(QJXButton qjxb in buttons) //对快捷栏中每个按钮（快捷物体）进行保存
		{
			// The three names go out as length-prefixed strings; BinaryWriter throws on a null
			// string, so each name must be non-null.
			bw.Write(qjxb.prefabBtnName);
			bw.Write(qjxb.gmeObjBtnName);
			bw.Write(qjxb.gmeObjPrefabName);
			bw.Write(qjxb.type);
			
			bw.Write(qjxb.anchoredPosition.x);
			bw.Write(qjxb.anchoredPosition.y);
			bw.Write(qjxb.Count0);
			bw.Write(qjxb.Count);
			bw.Write(qjxb.isCreating);
			
			// translateControl must be non-null for every button. Its bytes end each record, so
			// TranslateControl.Load must read back exactly what this wrote for the next button to
			// line up.
			qjxb.translateControl.Save(bw);
		}
	}
	
	/// <summary>
	/// Loaded buttons are appended without clearing the list, so any buttons already present stay
	/// ahead of them. A stored count of 0 loads nothing.
	/// </summary>
	public void Load(BinaryReader br)
	{
		left = br.ReadSingle();
		width = br.ReadSingle();
		AnchoredPosition0.x = br.ReadSingle();
		AnchoredPosition0.y = br.ReadSingle();
		
		int buttonscount = br.ReadInt32();
		
		for(int i = 0; i < buttonscount; i++) //依次读取快捷栏上的按钮（物体）
		{
			QJXButton qjxb = new QJXButton();
			
			qjxb.prefabBtnName = br.ReadString(); 
			qjxb.gmeObjBtnName = br.ReadString();
			qjxb.gmeObjPrefabName = br.ReadString(); 
			qjxb.type = br.ReadInt32();
			
			qjxb.anchoredPosition.x = br.ReadSingle();
			qjxb.anchoredPosition.y = br.ReadSingle();
			qjxb.Count0 = br.ReadInt32();
			qjxb.Count = br.ReadInt32();
			qjxb.isCreating = br.ReadBoolean();
			
			// Each loaded button gets its own new TranslateControl, filled from the stream.
			qjxb.translateControl = new TranslateControl();
			qjxb.translateControl.Load(br);
			
			buttons.Add(qjxb);
		}
	}
}
