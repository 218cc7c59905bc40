/*
 * Sets up a ball physics object. Awake gives it a unique internal name and a unique Ball_ display
 * name, then fills labObj with default mass, radius, colour and material values before
 * InitNewtonObject. Start computes its volume as a sphere of radius dR0 and picks transparent or
 * opaque rendering from the colour's alpha.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _MovingObjectXiaoQiu_S : _MovingObject
{
    public override void Awake()
    {
        base.Awake();

        // ObjNameNO is used and then incremented, so the display name reuses this object's number
        // as ObjNameNO - 1.
        this.gameObject.name = "_MovingObject" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        //显示名的序号偏移，保证与其他物体不重名
        int iAdd = 0;
        labObj.showName = "Ball_" + (Lab3D.ObjNameNO - 1 + iAdd);
        int i = 0;
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            //跳过自身
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            //如果已经存在其名，则换一个序号后重新查找
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iAdd++;
                labObj.showName = "Ball_" + (Lab3D.ObjNameNO - 1 + iAdd);
                // i = -1 restarts the scan after each bump, so the final name matches no other
                // entry in Lab3D.labObjs.
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        //------------------------------------
        labObj.type = "物理模型-轮";
        labObj.prefabName = "Prefabs/Pioneer_Prefabs/xiaoqiu_S";
        labObj.iNewtonType = 100;
        //------------------------------------
        labObj.dMass0 = 1;  //单位：Kg
        //------------------------------------
        labObj.dR0 = 0.25 * NewtonCommon.dScale;
        //------------------------------------
        labObj.colObject = new Color(0.20078431f, 0.6917647f, 0.20078431f);
        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;
        labObj.strAlbedo = "Materials/Paints/Paint-68";
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0;
        labObj.colEmission = new Color(0, 0, 0); labObj.fEmissionLevel = 0;
        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);

        labObj.InitNewtonObject(this.gameObject);//初始化物理物体,对象名：labObj.objName，对象路径：EditArea/Actor/labObj.objName。这样才能正确读取pln文件
    }
    public override void Start()
    {
        base.Start();

        // With dScale 1, dR0 is 0.25, which gives 4/3 × π × 0.015625 ≈ 0.065.
        labObj.dTiJi = 4.0 / 3.0 * System.Math.PI * System.Math.Pow(labObj.dR0, 3);

        //半透明
        if (labObj.colObject.a != 1)
        {
            // Any alpha other than exactly 1 selects transparent rendering.
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        //非半透明
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
    }
}//end class
