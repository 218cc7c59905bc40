/*
 * Awake sets the scene's camera, background and titles on Lab3D, and Update makes cry and cry1
 * follow dot. Entering a trigger named "1" or "2" sets both min.x and max.x of the root
 * TCControler to the current x, calls Refresh and stores the name in cs. If partner tp is on the
 * same named trigger, zizhen rotates by an amount scaled by the distance to oth. Leaving such a
 * trigger clears cs, returns zizhen to 22.5 degrees and restores the x range.
 */
using UnityEngine;

public partial class zizhishuiguodianci_tp : MonoBehaviour
{
    Vector3 minpos, maxpos, v3;
    public GameObject oth;
    public float dis;

    private Transform _trans;

    public float fZF;

    private float XX;

    public Transform dot;

    public Transform cry;
    public Transform cry1;

    public string cs;

    public zizhishuiguodianci_tp tp;

    public GameObject zizhen;


    private void Awake()
    {
        _trans = transform;

        minpos = new Vector3(-0.1f, 0.099f, transform.position.z);

        maxpos = new Vector3(0.23f, 0.3f, transform.position.z);

        v3 = dot.position;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);

        Lab3D.currentSceneName = "DanZiZiZhenZaiDiCiChangZhongZuoYongJieGou";

        Lab3D.currentSceneTitleName = "实验十五：判断地磁的存在及地磁场的磁感线的特点";

        Lab3D.currentSceneNotesName = "王华";

        Lab3D.titleNamePY = "实验15：判断地磁的存在及地磁场的磁感线的特点";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);
    }

    private void Update()
    {
        // dot position relative displacement

        cry.position = dot.position;

        // v3 holds dot's previous position, so this is dot's movement since the last frame.
        v3 = dot.position - v3;

        cry1.position += v3;

        v3 = dot.position;
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.name);

        if (other.name == "1" || other.name == "2")
        {
            XX = transform.position.x;

            this.transform.root.GetComponent<TCControler>().min.x = XX;

            this.transform.root.GetComponent<TCControler>().max.x = XX;

            this.transform.root.GetComponent<TCControler>().Refresh();

            cs = other.name;

            // Rotation needs both this object and tp on the same named trigger, so the object that
            // enters second starts it.
            if (tp.cs == cs)
            {
                if (cs == "1")
                {
                    dis = Vector3.Distance(this.gameObject.transform.position, oth.transform.position);
                    // This gives 8 degrees per 0.05 units of distance, so dis 0.1 gives 16.
                    // Trigger "2" uses 10.5 per 0.05, which gives 21.
                    iTween.RotateTo(zizhen, new Vector3(37, 0, 8 * dis / 0.05f), 1);
                }
                else if (cs == "2")
                {
                    dis = Vector3.Distance(this.gameObject.transform.position, oth.transform.position);
                    iTween.RotateTo(zizhen, new Vector3(37, 0, 10.5f * dis / 0.05f), 1);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "1" || other.name == "2")
        {
            // With cs cleared, tp cannot match this object until it enters a trigger again.
            cs = "";

            iTween.RotateTo(zizhen, new Vector3(37, 0, 22.5f), 1);

            // These bounds are the same x limits as minpos and maxpos from Awake.
            this.transform.root.GetComponent<TCControler>().min.x = -0.1f;

            this.transform.root.GetComponent<TCControler>().max.x = 0.23f;

            this.transform.root.GetComponent<TCControler>().Refresh();
        }
    }
}
