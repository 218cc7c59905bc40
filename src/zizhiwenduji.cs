/*
 * Sets the scene settings for phy_chu_170, then drives a liquid column by scaling shuizhu along
 * local y. Entering ReShui_Trigger gives a rate of +0.0008 per second and entering
 * LengShui_Trigger gives -0.0008. Leaving either trigger sets the rate to 0.
 */
using UnityEngine;

public class zizhiwenduji : MonoBehaviour
{
    public Transform shuizhu;
    public float min;
    public float max;
    float lenwure;
    // Use this for initialization
    void Start()
    {
        Lab3D.currentSceneName = "phy_chu_170";
        Lab3D.titleNamePY = "phy_chu_170";
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137254901960784f, 0.3137254901960784f, 0.3137254901960784f, 1.0f);
        Lab3D.currentSceneNotesName = "phy_chu_170"; 
        Lab3D.currentSceneTitleName = "phy_chu_170";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
    }
    // Update is called once per frame
    void Update()
    {
        float height = shuizhu.localScale.y;
        // The ±0.0007 thresholds separate the two trigger rates from zero. While heating, the
        // height grows by rate times deltaTime, for example 0.0008 × 0.02 = 0.000016 in one frame.
        // It can overshoot max by one step before the next frame clamps it.
        if (lenwure > 0.0007f)
        {
            if (height < max)
            {
                height += lenwure * Time.deltaTime;
            }
            else
            {
                height = max;
            }
        }
        else if (lenwure < -0.0007f)
        {
            if (height > min)
            {
                height += lenwure * Time.deltaTime;
            }
            else
            {
                height = min;
            }
        }
        else if (lenwure == 0)
        {
            if (height > 0.005f)
            {
                height -= Time.deltaTime * 0.001f;
            }
            else if (height < 0.005f)
            {
                height += Time.deltaTime * 0.001f;
            }
        }
        shuizhu.localScale = new Vector3(shuizhu.localScale.x, height, shuizhu.localScale.z);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "ReShui_Trigger")
        {
            lenwure = 0.0008f;
        }
        else if (other.name == "LengShui_Trigger")
        {
            lenwure = -0.0008f;
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Leaving either trigger zeroes the rate, even if the object is still inside the other
        // one.
        if (other.name == "ReShui_Trigger")
        {
            lenwure = 0;
        }
        else if (other.name == "LengShui_Trigger")
        {
            lenwure = 0;

        }
    }

}
