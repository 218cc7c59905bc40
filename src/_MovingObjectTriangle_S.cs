/*
 * Sets up a triangular-prism physics object. Awake gives it a unique internal name and a unique
 * Triangle_ display name, then fills labObj with default material, mass and size values before
 * InitNewtonObject. Refresh reshapes the body mesh from the base length, width and two base
 * angles, moves the corner marker objects to match and rebuilds a convex collider. It skips all of
 * this when none of those values or NewtonCommon.dScale changed since the last build, and runs
 * from Start and after DealObjDatasInUpdate_Stop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _MovingObjectTriangle_S : _MovingObject
{
    /// <summary>
    /// Values from the last mesh build. All start at 0, so the first Refresh rebuilds unless every
    /// tracked value is also 0.
    /// </summary>
    double old_length = 0, old_width = 0, old_leftDeg = 0, old_rightDeg = 0, old_dScale = 0;
    public override void Awake()
    {
        base.Awake();
        //name为Pioneer UI界面上的“选择零件”的可选择项名
        this.gameObject.name = "_MovingObject" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        //显示名的序号偏移，保证与其他物体不重名
        int iAdd = 0;
        labObj.showName = "Triangle_" + (Lab3D.ObjNameNO - 1 + iAdd);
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
                labObj.showName = "Triangle_" + (Lab3D.ObjNameNO - 1 + iAdd);
                // Setting i to -1 restarts the scan at index 0, so each new candidate is checked
                // against every object again. For example, number 3 becomes 5 when Triangle_3 and
                // Triangle_4 both exist.
                i = -1;
            }
        }

        //------------------------------------
        labObj.type = "物理模型-轮";
        labObj.prefabName = "Prefabs/Pioneer_Prefabs/triangle_S";
        labObj.iNewtonType = 130;
        //------------------------------------
        labObj.dMass0 = 1;//单位：Kg
        labObj.colObject = new Color(233f / 255, 210f / 255, 160f / 255);
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.colEmission = new Color(0, 0, 0); labObj.fEmissionLevel = 0;
        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);
        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;
        labObj.dTXXS0 = 0.5; labObj.strAlbedo = "Materials/Paints/Paint-68"; labObj.fHeightMapLevel = 0;
        labObj.isEnableRotate_X = false; labObj.isEnableRotate_Y = false; labObj.isEnableRotate_Z = false; labObj.isEnableTranslation_Y = false;//开启或关闭旋转、平移

        //物理底边长
        labObj.dLength0 = 5 * NewtonCommon.dScale;
        //物理宽度
        labObj.dWidth0 = 1.5 * NewtonCommon.dScale;
        //物理左底角,单位：度
        labObj.dLeftDeg0 = 60;
        //物理右底角,单位：度
        labObj.dRightDeg0 = 30;
        //自定义父节点
        labObj.parentName = string.Empty;
        //------------------------------------
        labObj.dR0 = 0;
        //------------------------------------

        labObj.InitNewtonObject(this.gameObject);//初始化物理物体,对象名：labObj.objName，对象路径：EditArea/Actor/labObj.objName。这样才能正确读取pln文件
    }
    public override void Start()
    {
        base.Start();

        // Refresh must run before the volume line because it sets labObj.dHeight.
        Refresh();

        // Prism volume is triangle area times width. With 5, 1.5, 60° and 30° the height is about
        // 2.165, giving about 8.12.
        labObj.dTiJi = labObj.dLength * labObj.dHeight * 0.5 * labObj.dWidth;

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

    /// <summary>
    /// 做新物理对象初始化
    /// </summary>
    public override void DealObjDatasInUpdate_Stop(int iKey = 0)
    {
        base.DealObjDatasInUpdate_Stop(iKey);

        // With unchanged values this costs only Refresh's comparison.
        Refresh();
    }

    private void Refresh()
    {
        if (old_length != labObj.dLength || old_width != labObj.dWidth || old_leftDeg != labObj.dLeftDeg || old_rightDeg != labObj.dRightDeg||old_dScale!= NewtonCommon.dScale)
        {
            //底边长
            float l = (float)(labObj.dLength / NewtonCommon.dScale);
            //左底角顶点横坐标
            float xLeft = -l / 2;
            //右底角顶点横坐标
            float xRight = l / 2;

            //物理左底角
            float iLeft = (float)labObj.dLeftDeg * Mathf.Deg2Rad;
            //物理右底角
            float iRight = (float)labObj.dRightDeg * Mathf.Deg2Rad;

            //顶点横坐标
            float xTop = (xLeft * Mathf.Cos(iRight) / Mathf.Sin(iRight) + xRight * Mathf.Cos(iLeft) / Mathf.Sin(iLeft)) / (Mathf.Cos(iLeft) / Mathf.Sin(iLeft) + Mathf.Cos(iRight) / Mathf.Sin(iRight));
            // Coordinates are in mesh units, which are physical values divided by dScale. The
            // height is l / (cot L + cot R), and xTop is the cotangent-weighted mix of the base
            // ends. For l 5, L 60° and R 30°, the cotangent sum is about 2.309, the height about
            // 2.165 and xTop about -1.25.
            float height = (xRight - xLeft) / (Mathf.Cos(iLeft) / Mathf.Sin(iLeft) + Mathf.Cos(iRight) / Mathf.Sin(iRight));
            // dHeight is stored back in physical units as a magnitude.
            labObj.dHeight = Mathf.Abs(height) * NewtonCommon.dScale;
            //计算三角形重心
            float xcNew = (xLeft + xRight + xTop) / 3;
            // Subtracting the centroid (the mean of the three corners) centres the shape on the
            // origin. In the 5/60°/30° case the centroid is about (-0.417, 0.722), so the apex
            // ends up near (-0.833, 1.443).
            float yNew = height / 3;
            float pNewLeftX = xLeft - xcNew, qNewHeight = -yNew;
            float rNewRightX = xRight - xcNew;
            float sNewTopX = xTop - xcNew, sNewHeight = height - yNew;
            // Front corners use +halfWidth and back corners -halfWidth.
            float halfWidth = 0.5f * (float)(labObj.dWidth / NewtonCommon.dScale);

            MeshFilter meshFilter = gmeBody.GetComponent<MeshFilter>();
            // Mesh.vertices returns a copy, so the edited array must be assigned back for the mesh
            // to change.
            Vector3[] vertices = meshFilter.mesh.vertices;
            //顶棱
            vertices[1] = new Vector3(sNewTopX, sNewHeight, halfWidth);
            // Each corner is stored at three indices, and every copy gets the same point so the
            // faces meeting there stay joined.
            vertices[12] = vertices[1];
            vertices[15] = vertices[1];
            gmeTop_Right_Front.transform.localPosition = vertices[1];
            gmeTop_Left_Front.transform.localPosition = vertices[1];
            vertices[3] = new Vector3(sNewTopX, sNewHeight, -halfWidth);
            vertices[10] = vertices[3];
            vertices[17] = vertices[3];
            gmeTop_Right_Back.transform.localPosition = vertices[3];
            gmeTop_Left_Back.transform.localPosition = vertices[3];
            //左底棱
            vertices[2] = new Vector3(pNewLeftX, qNewHeight, halfWidth);
            vertices[8] = vertices[2];
            vertices[11] = vertices[2];
            gmeBottom_Left_Front.transform.localPosition = vertices[2];
            vertices[5] = new Vector3(pNewLeftX, qNewHeight, -halfWidth);
            vertices[6] = vertices[5];
            vertices[13] = vertices[5];
            gmeBottom_Left_Back.transform.localPosition = vertices[5];
            //右底棱
            vertices[0] = new Vector3(rNewRightX, qNewHeight, halfWidth);
            vertices[7] = vertices[0];
            vertices[16] = vertices[0];
            gmeBottom_Right_Front.transform.localPosition = vertices[0];
            vertices[4] = new Vector3(rNewRightX, qNewHeight, -halfWidth);
            vertices[9] = vertices[4];
            vertices[14] = vertices[4];
            gmeBottom_Right_Back.transform.localPosition = vertices[4];
            meshFilter.mesh.vertices = vertices;

            meshFilter.mesh.RecalculateBounds();
            meshFilter.mesh.RecalculateNormals();
            //进行网格刷新，做碰撞器。
            if (gmeBody.GetComponent<MeshCollider>() != null)
            {
                // The old collider is removed at once, so the MeshCollider added below is the only
                // one and is built from the reshaped mesh.
                DestroyImmediate(gmeBody.GetComponent<MeshCollider>());
            }

            MeshCollider meshCollider = gmeBody.AddComponent<MeshCollider>();
            meshCollider.convex = true;//设置该碰撞力为凸体
            meshCollider.material.frictionCombine = PhysicMaterialCombine.Multiply;//给平面为摩擦力乘积
            meshCollider.material.bounceCombine = PhysicMaterialCombine.Multiply;//给平面为弹力乘积
            // The cache is updated after the rebuild, so later calls skip until a value changes.
            old_length = labObj.dLength;
            old_width = labObj.dWidth;
            old_leftDeg = labObj.dLeftDeg;
            old_rightDeg = labObj.dRightDeg;
            old_dScale = NewtonCommon.dScale;
        }
    }
}//end class
