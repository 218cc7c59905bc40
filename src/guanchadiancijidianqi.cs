/*
 * Shows this object's annotation text in a shared UI panel and toggles its outline highlight. In
 * VR the trigger is the object that phy_chu_051_GCDCJDQ publishes in ShotObj; on desktop it is
 * mouse hover. Start hides the panel, takes the first child as the highlight and loads the
 * localized text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class guanchadiancijidianqi : MonoBehaviour {
    public string info;//注释信息
    public Text txt; //UI文字框
    public Image pl; //注释信息栏
    GameObject gmeHighLightVR;
    private Material matInVRYTJ = null;//高亮
    public string strKey;//注释信息key

    void Start()
    {
            pl.enabled = false;//隐藏注释信息栏

            gmeHighLightVR = transform.GetChild(0).gameObject;
            // The VR ray in phy_chu_051_GCDCJDQ only tests the Water layer, so this assignment is
            // what lets the pointer hit this object.
            this.gameObject.layer = LayerMask.NameToLayer("Water");
            
            gmeHighLightVR.GetComponent<MeshRenderer>().material.SetFloat("_OutlineWidth", 0.002f);//设置高亮宽度
        ChangeLanguage();//改变语言显示
    }
    // Update is called once per frame
    void Update () {
        if (CameraMain_S.IsChange && CameraMain_S.IsVR)
        {
            if (phy_chu_051_GCDCJDQ.ShotObj != null)
            {
                // The match is by name, so another object with the same name would also open this
                // panel.
                if (phy_chu_051_GCDCJDQ.ShotObj.name == this.transform.name)
                {
                    txt.text = info;//注释信息赋值
                    pl.enabled = true;//显示注释信息栏
                    gmeHighLightVR.SetActive(true);
                }
                else
                {
                    gmeHighLightVR.SetActive(false);
                }
            }
            else
            {
                pl.enabled = false;//隐藏注释信息栏
                txt.text = string.Empty;
                gmeHighLightVR.SetActive(false);
            }
        }
        else
        {
            gmeHighLightVR.SetActive(false);
        }
    }

    void OnMouseOver()
    {
        
        pl.enabled = true;//显示注释信息栏
        txt.text = info;//注释信息赋值
    }

    void OnMouseExit()
    {
        
        pl.enabled = false; //隐藏注释信息栏
        txt.text = string.Empty;
    }

    /// <summary>
    /// 改变语言之后 ,改变显示语言
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages("phy_chu_051");
        // Re-running this after a language switch refreshes info, but the panel text only changes
        // on the next hover or ray hit.
        info = Lab3D.languagesDic[strKey];//改变语言之后 ,改变显示语言
    }
}
