/*
 * Two Unity components set up a lab object in the same way, differing only in their field values.
 * In Awake, each takes the next number from the shared counter Lab3D.ObjNameNO for its GameObject
 * name and searches Lab3D.labObjs for an unused display name. It then fills in mass, size, color
 * and material fields and calls InitNewtonObject last. Start computes volume from the stored sizes
 * and picks a transparent or opaque rendering mode from the color's alpha.
 */
using UnityEngine;

//立方体面，用于自创物体
public class _MovingObjectCubeMuKuai_S : _MovingObject
{
    public _MovingObjectCubeMuKuai_S() : base() { }

    public override void Awake()
    {
        base.Awake();

        // The counter is post-incremented, so ObjNameNO - 1 below is the number this object just
        // took. With ObjNameNO at 5, the name is "_MovingObject5", the counter becomes 6, and the display
        // name starts at "MuKuai5".
        gameObject.name = "_MovingObject" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        {
            // Retries with a growing offset until no other entry in Lab3D.labObjs has the same
            // showName. If "MuKuai5" and "MuKuai6" are taken, it settles on "MuKuai7". The counter
            // itself is not advanced, so the display number can differ from the number in
            // gameObject.name.
            int no = 0;
            bool isFind = true;
            while (isFind)
            {
                labObj.showName = "MuKuai" + (Lab3D.ObjNameNO - 1 + no);
                isFind = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    // Without this skip, an object that is already in the list would always clash
                    // with its own name and the loop would never end.
                    if (labObj == Lab3D.labObjs[i]) continue;//忽略自身
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        isFind = true;
                        no++;
                        break;
                    }
                }
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "实验物品/物_木块";

        labObj.type = "小木块";
        labObj.iNewtonType = 120;
        labObj.dMass0 = 1;//千克

        labObj.dR0 = 0;//弧度
        labObj.dTXXS0 = 0.5;

        {
            // Sizes are the body's local scale multiplied by NewtonCommon.dScale, with x giving
            // length, z giving width and y giving height.
            labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
            labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
            labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        }

        //纹理
        labObj.colObject = new Color(1.0f, 0.84705883f, 0.84705883f);

        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;

        labObj.strAlbedo = "Materials/" + "木纹平面整体材质上彩漆";
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0;

        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        // The track color starts as a copy of the object color, alpha included.
        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);

        // Called after every field above is set; a field assigned after this call would not be in
        // place when it runs.
        labObj.InitNewtonObject(gameObject);
    }

    public override void Start()
    {
        base.Start();

        //体积
        labObj.dTiJi = labObj.dLength0 * labObj.dHeight0 * labObj.dWidth0;

        // The three-argument Color constructor sets alpha to 1, so this takes the Opaque branch
        // unless the alpha has been changed between Awake and Start. Any alpha other than exactly
        // 1 selects Transparent.
        if (labObj.colObject.a != 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
    }
}

//立方体面，用于自创物体
public class _MovingObjectCubePingBan_S : _MovingObject
{
    public _MovingObjectCubePingBan_S() : base() { }

    public override void Awake()
    {
        base.Awake();

        gameObject.name = "_MovingObject" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        {
            int no = 0;
            bool isFind = true;
            while (isFind)
            {
                // Same free-name search as in the first class, with a different prefix.
                labObj.showName = "物块,模型PingBanXin" + (Lab3D.ObjNameNO - 1 + no);//要有逗号分隔，名字太长挤在一起了
                isFind = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    if (labObj == Lab3D.labObjs[i]) continue;//忽略自身
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        isFind = true;
                        no++;
                        break;
                    }
                }
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "实验物品/物_滑块";

        labObj.type = "物块水平";
        labObj.iNewtonType = 110;
        labObj.dMass0 = 1;//千克

        labObj.dR0 = 0;//弧度
        labObj.dTXXS0 = 0.5;

        {
            labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
            labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
            labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        }

        //纹理
        labObj.colObject = new Color(1.0f, 1.0f, 1.0f);

        labObj.fMetallic = 0.6f;
        labObj.fSmoothness = 0.53f;

        labObj.strAlbedo = "Materials/"+ "场景布置_金属滤波";
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0;

        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0;

        labObj.colTrack = new Color(labObj.colObject.r, labObj.colObject.g, labObj.colObject.b, labObj.colObject.a);

        // Locks Y translation and all three rotations. The first class leaves these flags
        // untouched.
        labObj.isEnableTranslation_Y = false;
        labObj.isEnableRotate_X = false;
        labObj.isEnableRotate_Y = false;
        labObj.isEnableRotate_Z = false;

        // Must stay after the lock flags so they are set before this runs.
        labObj.InitNewtonObject(gameObject);
    }

    public override void Start()
    {
        base.Start();
        //体积
        labObj.dTiJi = labObj.dLength0 * labObj.dHeight0 * labObj.dWidth0;

        // Same alpha test as in the first class; the white color set in Awake has alpha 1.
        if (labObj.colObject.a != 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
    }
}
