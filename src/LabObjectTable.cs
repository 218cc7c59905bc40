/*
 * Stores a table's layout, its colours, its columns and each column's recorded values, and can
 * copy, save or load all of them through the LabObject overrides. SubSave writes the fields in a
 * fixed binary order, and SubLoad must read the same types in that same order. SubCopy and SubLoad
 * both clear the columns and rebuild every Column and RecordData. The pre-output name list and
 * dictionary are not handled by any of the three methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
public class LabObjectTable : LabObject
{
	public bool isAutoRecord; //是否在运行一开始就自动录制
	public float fTimeStep;	
	public bool isRecording; //是否在录制记录

	public int iRowCount; 
	public float fWidth; //确定表格宽度
	public float fHeight; 	//确定表格高度

	public Color ColTitleBG; 
	public Color ColTitleFont; 

	public Color ColXuHaoBG; 
	public Color ColXuHaoFont; 

	public bool isDrawLine; //是否绘绘制表格分割线
	
	public Vector2 anchoredPosition; //用来确定最上最左边的标题行首位置

	/// <summary>
	/// SubCopy and SubLoad call Clear on this list before filling it, so it must already exist when
	/// they run.
	/// </summary>
	public List<Column> columns;

	//预输出的量：名称到listForPreOut序号
	public Dictionary<string, int> dicForPreOut = new Dictionary<string, int>();
	/// <summary>
	/// dicForPreOut maps a name to an index in this list. Neither one is copied, saved or loaded
	/// here, so a copied or loaded table keeps whatever they already held.
	/// </summary>
	public List<PreOut> listForPreOut = new List<PreOut>();
	public double dRecordStepTime;

	public class PreOut
	{
		public string name;
		public LabObject originalLabObj;
	}
	
	public override void SubCopy (LabObject from)
	{			
		// The caller must pass a LabObjectTable. Otherwise the 'as' cast gives null and the first
		// field read throws a NullReferenceException.
		LabObjectTable objFromTable = from as LabObjectTable;

		fWidth = objFromTable.fWidth;
		fHeight = objFromTable.fHeight;
		anchoredPosition = new Vector2(objFromTable.anchoredPosition.x, objFromTable.anchoredPosition.y);		

		ColTitleBG = new Color(objFromTable.ColTitleBG.r, objFromTable.ColTitleBG.g, objFromTable.ColTitleBG.b, objFromTable.ColTitleBG.a);
		ColTitleFont = new Color(objFromTable.ColTitleFont.r, objFromTable.ColTitleFont.g, objFromTable.ColTitleFont.b, objFromTable.ColTitleFont.a);		

		ColXuHaoBG = new Color(objFromTable.ColXuHaoBG.r, objFromTable.ColXuHaoBG.g, objFromTable.ColXuHaoBG.b, objFromTable.ColXuHaoBG.a);
		ColXuHaoFont = new Color(objFromTable.ColXuHaoFont.r, objFromTable.ColXuHaoFont.g, objFromTable.ColXuHaoFont.b, objFromTable.ColXuHaoFont.a);				
			
		//生成列集		
		columns.Clear();
		// New Column and RecordData instances are built for each entry, so the copy shares no
		// column or record objects with the source, and editing one table's records leaves the
		// other unchanged.
		for (int i =0; i< objFromTable.columns.Count; i++) {

			Column objCol = new Column();
			objCol.recordDatas = new List<Column.RecordData>();

			objCol.strShowName = objFromTable.columns[i].strShowName;
		    objCol.strShowDW = objFromTable.columns[i].strShowDW;		
			objCol.strBLName = objFromTable.columns[i].strBLName;

			objCol.ColBG = new Color(objFromTable.columns[i].ColBG.r, objFromTable.columns[i].ColBG.g, objFromTable.columns[i].ColBG.b, objFromTable.columns[i].ColBG.a);
			objCol.ColFont = new Color(objFromTable.columns[i].ColFont.r, objFromTable.columns[i].ColFont.g, objFromTable.columns[i].ColFont.b, objFromTable.columns[i].ColFont.a); 	

			int count = objFromTable.columns[i].recordDatas.Count;
			for(int j = 0; j < count;  j++){

				Column.RecordData objRecordData = new Column.RecordData();

				objRecordData.fData = objFromTable.columns[i].recordDatas[j].fData;
				objRecordData.strFormat = objFromTable.columns[i].recordDatas[j].strFormat;
				objRecordData.isOn = objFromTable.columns[i].recordDatas[j].isOn;					
				
				objCol.recordDatas.Add(objRecordData); //把记录集都添加到维度内部
			}

			columns.Add(objCol);
		}
		
		// A copy never starts out recording, even when the source was recording. SubLoad, by
		// contrast, restores the saved flag.
		isRecording = false;
		iRowCount = objFromTable.iRowCount;		
		fTimeStep = objFromTable.fTimeStep;
		isAutoRecord = objFromTable.isAutoRecord;
	}
	public override void SubSave(BinaryWriter bw)
	{	
		//表格参数 //////////////////////////////////
		bw.Write(isAutoRecord);
		bw.Write(fTimeStep);
		bw.Write(isRecording); 
		bw.Write(iRowCount); 
		bw.Write(fWidth); 
		bw.Write(fHeight); 

		bw.Write(ColTitleBG.r);bw.Write(ColTitleBG.g);bw.Write(ColTitleBG.b);bw.Write(ColTitleBG.a);
		bw.Write(ColTitleFont.r);bw.Write(ColTitleFont.g);bw.Write(ColTitleFont.b);bw.Write(ColTitleFont.a);

		bw.Write(ColXuHaoBG.r);bw.Write(ColXuHaoBG.g);bw.Write(ColXuHaoBG.b);bw.Write(ColXuHaoBG.a); 
		bw.Write(ColXuHaoFont.r);bw.Write(ColXuHaoFont.g);bw.Write(ColXuHaoFont.b);bw.Write(ColXuHaoFont.a);	

		bw.Write(anchoredPosition.x);bw.Write(anchoredPosition.y);		
		
		// This count prefix tells SubLoad how many column blocks to read.
		bw.Write(columns.Count);

		//生成列集		
		for (int i =0; i< columns.Count; i++) {

			// BinaryWriter writes each string with a length prefix and throws on null, so all
			// three names and every strFormat must be non-null when saving.
			bw.Write(columns[i].strShowName);
		    bw.Write(columns[i].strShowDW);			
			bw.Write(columns[i].strBLName);

			bw.Write(columns[i].ColBG.r);bw.Write(columns[i].ColBG.g);bw.Write(columns[i].ColBG.b);bw.Write(columns[i].ColBG.a);
			bw.Write(columns[i].ColFont.r);bw.Write(columns[i].ColFont.g);bw.Write(columns[i].ColFont.b);bw.Write(columns[i].ColFont.a);
			
			// Each column's block ends with its record count and then that many (float, string,
			// bool) entries. For example, 3 records give a 4-byte count plus 3 × (5 bytes + the
			// string's encoded size).
			bw.Write(columns[i].recordDatas.Count);
			for(int j = 0; j < columns[i].recordDatas.Count;  j++){

				bw.Write(columns[i].recordDatas[j].fData);				
				bw.Write(columns[i].recordDatas[j].strFormat);
				bw.Write(columns[i].recordDatas[j].isOn);
			}			
		}		
	}
	public override void SubLoad(BinaryReader br)
	{
		//表格参数 //////////////////////////////////
		isAutoRecord = br.ReadBoolean();		
		fTimeStep = br.ReadSingle();

		isRecording = br.ReadBoolean(); //是否在记录
		iRowCount = br.ReadInt32();		
		fWidth = br.ReadSingle();		
		fHeight = br.ReadSingle();
		
		float r,g,b,a;			

		r = br.ReadSingle();g = br.ReadSingle();b = br.ReadSingle();a = br.ReadSingle();
		ColTitleBG = new Color(r,g,b,a); //标题列行背景色
		r = br.ReadSingle();g = br.ReadSingle();b = br.ReadSingle();a = br.ReadSingle();
		ColTitleFont = new Color(r,g,b,a); //标题列行字体色
		
		r = br.ReadSingle();g = br.ReadSingle();b = br.ReadSingle();a = br.ReadSingle();
		ColXuHaoBG = new Color(r,g,b,a); //序号列列背景色
		r = br.ReadSingle();g = br.ReadSingle();b = br.ReadSingle();a = br.ReadSingle();
		ColXuHaoFont = new Color(r,g,b,a); //序号列列字体色

		float px,py;
		px = br.ReadSingle(); py = br.ReadSingle();		
		anchoredPosition = new Vector2(px, py);

		// Loading replaces the existing columns rather than appending to them.
		columns.Clear();

		int iCountColumns = br.ReadInt32(); //列数		

		//生成列集
		for (int i =0; i< iCountColumns; i++) {

			Column objCol = new Column();
			objCol.recordDatas = new List<Column.RecordData>();
 
			objCol.strShowName = br.ReadString();
		    objCol.strShowDW = br.ReadString();			
			objCol.strBLName = br.ReadString();

			r = br.ReadSingle();g = br.ReadSingle();b = br.ReadSingle();a = br.ReadSingle();
			objCol.ColBG = new Color(r,g,b,a);; //当前列的背景色
			r = br.ReadSingle();g = br.ReadSingle();b = br.ReadSingle();a = br.ReadSingle();
			objCol.ColFont = new Color(r,g,b,a);; //当前列的字体色
			
			// If this count is 0, the column keeps an empty record list.
			int iCount = br.ReadInt32();

			for(int j = 0; j < iCount;  j++){

				Column.RecordData objRecordData = new Column.RecordData();			

				objRecordData.fData = br.ReadSingle(); //记录数据
				objRecordData.strFormat = br.ReadString(); //记录数据格式化
				objRecordData.isOn = br.ReadBoolean();				

				objCol.recordDatas.Add(objRecordData);
			}

			columns.Add(objCol);

		}
	}
	
	
	[Serializable]
	public class Column { //不能为struct，这样会造成无限递归循环引用，编辑器内部挂死
		public string strShowName; //记录Tables里面的读取对象列的名字 Readtext组件内部的文字属性			
		public string strShowDW; //记录Tables里面的读取对象列的名字 Readtext组件内部的文字属性			
		public string strBLName; //记录Tables里面的读取对象列的名字 Readtext组件内部的文字属性	

		public Color ColBG; //该列背景色
		public Color ColFont; //该列字体色

		public List<RecordData> recordDatas;
		
		[Serializable]
		public class RecordData //不能为struct，这样会造成无限递归循环引用，编辑器内部挂死
		{
			public float fData; //对象数值
			public string strFormat; //对象数值"0.##"
			public bool isOn; //对象开关			
		}
	}
}
