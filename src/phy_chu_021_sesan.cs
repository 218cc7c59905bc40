/*
 * Drives a scene in which an incoming beam from a flashlight either passes through a prism into a
 * coloured band or falls on a screen directly. Start captures the starting beam length and scale
 * as a baseline. Every frame, Update then rescales beams, connector cylinders, cones and the
 * coloured band from object positions and, when the user mesh is active, rebuilds it. Button
 * handlers switch between the prism and the direct-light setup, show or hide guide lines, and
 * toggle the room light. The on-screen labels come from ChangeLanguage, and buttonclick compares
 * against them to tell which mode is current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_021_sesan : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.263f, 0.420f, -0.796f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.263f, 0.200f, 0);
  
        Lab3D.labScene.iniTCamrea(GameObject.Find("Head").GetComponent<Camera>(), 1);
       
        Lab3D.currentSceneTitleName = "phy_chu_021_sesan";
        Lab3D.titleNamePY = "phy_chu_021_sesan";
        // ChangeLanguage must run before any button is used, because buttonclick decides its mode
        // by comparing txtBtn.text with strLanguage5.
        ChangeLanguage();
        Lab3D.labScene.backGroundColor1 = new Color(0, 0, 0, 1);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        // The emission keyword is enabled once here so that the later _EmissionColor changes in
        // OpenLight and buttonclick show up on these materials.
        render1.material.EnableKeyword("_EMISSION");
        renderShouDianTong2.material.EnableKeyword("_EMISSION");
        renderShouDianTong3.material.EnableKeyword("_EMISSION");
        renderShouDianTong4.material.EnableKeyword("_EMISSION");
        guangyuan.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");
        Lab3D.currentSceneNotesName="disk_notes_phy_chu_021_sesan";
        // These two values are the baseline for Update: the beam's x distance from the flashlight
        // and its z scale at that distance.
        DisGuang = rusheguang.transform.position.x - SHoudianTong.transform.position.x;
        rusheguang_sz = rusheguang.transform.localScale.z;
        // The scene starts in prism mode, so the standalone light source is hidden.
        guangyuan.gameObject.SetActive(false);
    }

    public Transform sansheguangxian;
    public Transform guangyuan;
    public Transform sanlenjing;
    public Transform guangping;
    public Transform sesanguang;//彩色光
    public Transform dingwei1;
    public Transform dingwei2;
    public Text txtBtn;
    public GameObject rusheguang;
    public GameObject SHoudianTong;
    private float DisGuang;
    private float rusheguang_sz;
    public GameObject gmeSJGD1;
    public GameObject gmeSJGD2;
    public GameObject gmeSLJ;
    public GameObject gmeUserMesh;
    private float initDistance;
    private float s1;
    private float s2;
    private Mesh meshUser;
    // Update is called once per frame
    void Update()
    {
        // The beam's z scale stays proportional to its current x distance from the flashlight. For
        // example, with a baseline distance of 0.2 and scale 1, a distance of 0.3 gives a scale of
        // 1.5.
        rusheguang.transform.localScale = new Vector3(rusheguang.transform.localScale.x, rusheguang.transform.localScale.y, (rusheguang.transform.position.x - SHoudianTong.transform.position.x) * rusheguang_sz / DisGuang);

        // The white guide line reaches the beam's end while the prism is shown, and reaches the
        // screen otherwise.
        if (sanlenjing.gameObject.activeSelf)
        {
            gmelinewhite.transform.localScale = new Vector3(gmelinewhite.transform.localScale.x, rusheguang.transform.position.x - SHoudianTong.transform.position.x, gmelinewhite.transform.localScale.z);
        }
        else
        {
            gmelinewhite.transform.localScale = new Vector3(gmelinewhite.transform.localScale.x, guangping.transform.position.x - SHoudianTong.transform.position.x, gmelinewhite.transform.localScale.z);
        }

        // Each cylinder is paired with the cube at the same index, so ListCube needs at least as
        // many entries as ListCylinder. Each cylinder is stretched to the cube's distance and its
        // up axis turned toward the cube.
        for (int i = 0; i < ListCylinder.Count; i++)
        {
            ListCylinder[i].transform.localScale = new Vector3(ListCylinder[i].transform.localScale.x, Vector3.Distance(ListCube[i].transform.position, ListCylinder[i].transform.position), ListCylinder[i].transform.localScale.z);
            ListCylinder[i].transform.up = ListCube[i].transform.position - ListCylinder[i].transform.position;

        }

        Vector3 v3 = guangping.position;
        s1 = v3.x - gmeSJGD1.transform.position.x;
        // The x and z scale is the cone's x distance to the screen divided by 0.1, times one
        // third. For example, a distance of 0.15 gives a scale of 0.5.
        gmeSJGD1.transform.localScale = new Vector3((s1 / 0.1f) * 0.3333333f, gmeSJGD1.transform.localScale.y, (s1 / 0.1f) * 0.3333333f);
        Vector3 v33 = guangping.position;
        s2 = v33.x - gmeSJGD2.transform.position.x;
        gmeSJGD2.transform.localScale = new Vector3((s2 / 0.1f) * 0.3333333f, gmeSJGD2.transform.localScale.y, (s2 / 0.1f) * 0.3333333f);


        #region //计算彩色光
        // The band's width is the z gap between the two markers, and it sits at their midpoint in
        // y and z.
        float w = dingwei1.position.z - dingwei2.position.z;

        //计算彩色光大小
        sesanguang.localScale = new Vector3(Mathf.Abs(w), sesanguang.localScale.y, sesanguang.localScale.z);

        sesanguang.position = new Vector3(sesanguang.position.x, (dingwei1.position.y + dingwei2.position.y) / 2, (dingwei1.position.z + dingwei2.position.z) / 2);

        // A wider band is drawn darker: |w| = 0.1095 gives grey 1.0, and |w| = 0.319 gives 0.25.
        // Values outside that width range are not clamped.
        float z = 0.25f + (1 - (Mathf.Abs(w)-0.1095f) / 0.20950001f) / 4 * 3;
        sesanguang.gameObject.GetComponent<Renderer>().material.color = new Color(z, z, z, 1);
        #endregion

        if (gmeUserMesh.activeSelf)
        {
            // With MeshFilter.mesh, Unity gives this object its own mesh instance, so the shared
            // asset is left unchanged.
            meshUser = gmeUserMesh.GetComponent<MeshFilter>().mesh;

            Vector3[] vertices = new Vector3[6];


            // All six vertices lie on the fixed height 0.14867. They form two triangles, (cone 1,
            // marker 1, marker 2) and (cone 1, marker 2, cone 2), which fill the region between
            // the cones and the band.
            vertices[0] = new Vector3(gmeSJGD1.transform.position.x, 0.14867f, gmeSJGD1.transform.position.z);

            vertices[1] = new Vector3(dingwei1.position.x, 0.14867f,dingwei1.position.z);


            vertices[2] = new Vector3(dingwei2.position.x, 0.14867f, dingwei2.transform.position.z);

            vertices[4] = new Vector3(dingwei2.position.x, 0.14867f, dingwei2.transform.position.z);

            vertices[3] = new Vector3(gmeSJGD1.transform.position.x, 0.14867f, gmeSJGD1.transform.position.z);

            vertices[5] = new Vector3(gmeSJGD2.transform.position.x, 0.14867f, gmeSJGD2.transform.position.z);


            // Each index simply points to the vertex of the same number, so the triangle order
            // follows the vertex array.
            int[] tris = new int[6];

            tris[0] = 0;

            tris[1] = 1;


            tris[2] = 2;

            tris[4] = 4;
            tris[3] = 3;
            tris[5] = 5;
            
            // Vertices are assigned before triangles so that every index refers to an existing
            // vertex, and normals are recomputed afterwards.
            meshUser.vertices = vertices;
            meshUser.triangles =tris;
            meshUser.RecalculateNormals();
        }
    }

    private bool isShow;
    public Text textBtnShow;
    public GameObject gmeImage;
    public GameObject gmelinewhite;
    public GameObject gmeLines1;
    public GameObject gmeLines2;
    public void buttonclick()
    {
        // The current mode is read from the button label: strLanguage5 means the prism is up, so
        // this branch switches to direct light.
        if (txtBtn.text == strLanguage5)
        {
            sanlenjing.gameObject.SetActive(false);
            sansheguangxian.gameObject.SetActive(false);

            guangyuan.gameObject.SetActive(true);
            // The light source glows only while the room light is off, matching OpenLight.
            if (isOpenLight)
            {
                guangyuan.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0, 0, 0));
            }
            else { 
                guangyuan.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1, 1, 1));
            }

            gmeUserMesh.SetActive(false);
        }
        else
        {
            gmeUserMesh.SetActive(true);

            sanlenjing.gameObject.SetActive(true);
            sansheguangxian.gameObject.SetActive(true);

            guangyuan.gameObject.SetActive(false);
        }

        // The label swaps after the objects change, so the next click takes the other branch.
        txtBtn.text = txtBtn.text == strLanguage5 ? strLanguage6 : strLanguage5;
    }

    public void showtext()
    {
        // isShow starts false, so the first call shows the white line, both line groups and the
        // image.
        isShow = !isShow;

        gmelinewhite.SetActive(isShow);
        gmeLines1.SetActive(isShow);
        gmeLines2.SetActive(isShow);

        textBtnShow.text = isShow ? strLanguage4 : strLanguage3;
        gmeImage.SetActive(isShow);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    public Text textBtnLight;
    public GameObject gmeLight;
    private bool isOpenLight;
    private GameObject gmeLightLabRoom;
    public void OpenLight()
    {
        // Each call flips the room light and its knob in the lab room.
        isOpenLight = !isOpenLight;
        textBtnLight.text = isOpenLight ? strLanguage2 : strLanguage1;
        gmeLight.SetActive(isOpenLight);

        // The knob is looked up only once and then cached in gmeLightLabRoom for later calls.
        if (gmeLightLabRoom == null)
        {
            gmeLightLabRoom = GameObject.Find("kj_guisheng").transform.Find("Electro-Knob_Power").gameObject;
        }
        if (gmeLightLabRoom != null)
        {
            gmeLightLabRoom.SetActive(isOpenLight);
        }

        // With the room light on, the flashlight parts and the light source stop glowing, and with
        // it off they glow white.
        if (isOpenLight)
        {
            render1.material.SetColor("_EmissionColor", new Color(0, 0, 0));
            renderShouDianTong2.material.SetColor("_EmissionColor", new Color(0, 0, 0));
            renderShouDianTong3.material.SetColor("_EmissionColor", new Color(0, 0, 0));
            renderShouDianTong4.material.SetColor("_EmissionColor", new Color(0, 0, 0));
            guangyuan.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0, 0, 0));
        }
        else {
            render1.material.SetColor("_EmissionColor", new Color(1, 1, 1));
            renderShouDianTong2.material.SetColor("_EmissionColor", new Color(1, 1, 1));
            renderShouDianTong3.material.SetColor("_EmissionColor", new Color(1, 1, 1));
            renderShouDianTong4.material.SetColor("_EmissionColor", new Color(1, 1, 1));
            guangyuan.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1, 1, 1));
        }
    }

    /// <summary>
    /// ListCube and ListCylinder are matched by index in Update.
    /// </summary>
    public List<GameObject> ListCube;
    public List<GameObject> ListCylinder;
    public MeshRenderer render1;
    public MeshRenderer renderShouDianTong2;
    public MeshRenderer renderShouDianTong3;
    public MeshRenderer renderShouDianTong4;

    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;
    private string strLanguage5;
    private string strLanguage6;

    public void ChangeLanguage()
    {
        // Each dictionary lookup throws if its key is missing from the language table that was
        // loaded.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["l_before_phy_chu_021_sesan"];
        strLanguage2 = Lab3D.languagesDic["l_after_phy_chu_021_sesan"];
        strLanguage3 = Lab3D.languagesDic["l_showBefore_phy_chu_021_sesan"];
        strLanguage4 = Lab3D.languagesDic["l_showAfter_phy_chu_021_sesan"];
        strLanguage5 = Lab3D.languagesDic["l_yingyongyujjgdbys_phy_chu_021_sesan"];
        strLanguage6 = Lab3D.languagesDic["l_wobuxjgdbys_phy_chu_021_sesan"];

        // The three button labels are reset here, but isShow, isOpenLight and the active objects
        // are left unchanged.
        textBtnLight.text=strLanguage2;
        txtBtn.text = strLanguage5;
        textBtnShow.text = strLanguage3;
    }

}
