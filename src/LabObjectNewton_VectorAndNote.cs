/*
 * Defines the two helper types nested in LabObjectNewton: VectorNewton, the settings for one arrow
 * indicator, and TextNote, the settings for one text label. Each has Save, Load and Copy methods
 * that LabObjectNewton.SubSave, SubLoad and SubCopy call per entry, and each Save writes its
 * fields in exactly the order its Load reads them. Only settings are persisted; VectorNewton's
 * GameObjects and _NewtonVector_S scripts are neither saved nor copied.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using System.IO;

public partial class LabObjectNewton : LabObject
{
    public class VectorNewton    //矢量类型
    {
        public List<GameObject> gmeVectors;
        public List<_NewtonVector_S> scripts;

        public string strType;      //矢量类型类型
        public bool isVector;       //是否为矢量：一个箭头，不是矢量则为两个箭头组成的一条直线
        public List<Vector3> localPositions;     //矢量多段坐标
        public double dScale;       //矢量大小：和物体的比例，如果为空，则用当前默认值，开始为0.25f
        public Color color;         //矢量颜色
        public bool isCanBeChangedByDrag;

        /// <summary>
        /// Seeds localPositions with one zero entry because Load and Copy assign index 0, which
        /// would throw ArgumentOutOfRangeException on an empty list.
        /// </summary>
        public VectorNewton()
        {
            gmeVectors = new List<GameObject>();
            scripts = new List<_NewtonVector_S>();
            localPositions = new List<Vector3> { Vector3.zero };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        //记录属性变量到指定文件
        public void Save(BinaryWriter bw)
        {
            //可根据物体类型不同而不同
            bw.Write(strType);
            bw.Write(isVector);
            // Only localPositions[0] is written, and Load restores just that slot.
            Lab3D.SaveVector3(bw, localPositions[0]);     //位置
            bw.Write(dScale);
            Lab3D.SaveColor(bw, color);
            bw.Write(isCanBeChangedByDrag);
        }

        //读取文件内容到属性变量
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            Vector3 posTemp = Vector3.zero;
            strType = br.ReadString();
            isVector = br.ReadBoolean();
            Lab3D.LoadVector3(br, out posTemp);
            // Overwrites the slot the constructor created, so the list keeps at least one entry.
            localPositions[0] = posTemp;
            dScale = br.ReadDouble();
            Lab3D.LoadColor(br, out color);
            isCanBeChangedByDrag = br.ReadBoolean();
        }

        //将源物体属性值赋值到本物体
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(VectorNewton from)
        {
            strType = from.strType;
            isVector = from.isVector;
            Vector3 vctTemp = Vector3.zero;
            // Copies only the source's first point, so from.localPositions must hold at least one
            // entry.
            Lab3D.CopyVector3(out vctTemp, from.localPositions[0]);
            localPositions[0] = vctTemp;
            dScale = from.dScale;
            Lab3D.CopyColor(out color, from.color);
            isCanBeChangedByDrag = from.isCanBeChangedByDrag;
        }
    }

    /// <summary>
    /// It has no constructor, so a new TextNote starts with null strings, and strType and strText
    /// must be set before Save because BinaryWriter.Write(string) throws on null.
    /// </summary>
    public class TextNote        //文字注释类型
    {
        public string strType;      //文字类型
        public string strText;      //文字
        public Vector3 relatePosition; //注释文字位置（相对物体位置）
        public Vector3 deg3;        //注释文字方位角
        public float fScale;        //文字大小因子
        public int iFontSize;       //文字大小
        public Color color;         //文字颜色
        public bool isCanBeChangedByDrag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        //记录属性变量到指定文件
        public void Save(BinaryWriter bw)
        {
            //可根据物体类型不同而不同
            bw.Write(strType);
            bw.Write(strText);
            Lab3D.SaveVector3(bw, relatePosition);
            Lab3D.SaveVector3(bw, deg3);
            bw.Write(fScale);
            bw.Write(iFontSize);
            Lab3D.SaveColor(bw, color);
            bw.Write(isCanBeChangedByDrag);
        }

        //读取文件内容到属性变量
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(BinaryReader br)
        {
            strType = br.ReadString();
            strText = br.ReadString();
            Vector3 pos;
            
            Lab3D.LoadVector3(br, out pos);
            // The same temporary carries both vectors, position first and then angles, matching
            // the order in Save.
            relatePosition = pos;
            Lab3D.LoadVector3(br, out pos);
            deg3 = pos;
            fScale = br.ReadSingle();
            iFontSize = br.ReadInt32();
            Lab3D.LoadColor(br, out color);
            isCanBeChangedByDrag = br.ReadBoolean();
        }

        //将源物体属性值赋值到本物体
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(TextNote from)
        {
            strType = from.strType;
            strText = from.strText;
            Vector3 pos;
            
            // Vector3 and Color are value types, so the copy shares nothing with the source except
            // immutable strings.
            Lab3D.CopyVector3(out pos, from.relatePosition);
            relatePosition = pos;
            Lab3D.CopyVector3(out pos, from.deg3);
            deg3 = pos;
            fScale = from.fScale;
            iFontSize = from.iFontSize;
            Lab3D.CopyColor(out color, from.color);
            isCanBeChangedByDrag = from.isCanBeChangedByDrag;
        }
    }
}
