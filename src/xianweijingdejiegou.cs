/*
 * Shows a description panel when the mouse is over this object, or in VR when the controller ray
 * hits it, and in VR also turns on an outline highlight. The highlight is the first child object.
 * The object moves itself to the Water layer so the VR raycast can hit it. Its text comes from
 * Lab3D.languagesDic under the key info, half a second after start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class xianweijingdejiegou : MonoBehaviour
{
    public string info;
    public Text txt;
    public Image pl;
    private GameObject gmeHighLightVR;
    private Material matInVRYTJ;
    public string strLanguage1;
    // Use this for initialization
    void Start()
    {
        gmeHighLightVR = transform.GetChild(0).gameObject;
        gmeHighLightVR.SetActive(false);
        gameObject.layer = LayerMask.NameToLayer("Water");
        pl.enabled = false;
        gmeHighLightVR.GetComponent<MeshRenderer>().material.SetFloat("_OutlineWidth", 0.002f);
        StartCoroutine(later());
    }
    void Update()
    {
        if (CameraMain_S.IsChange && CameraMain_S.IsVR)
        {
            if (phy_chu_030.ShotObj != null)
            {
                // Matching is by name, so every object sharing the hit object's name lights up
                // together.
                if (phy_chu_030.ShotObj.name == transform.name)
                {
                    gmeHighLightVR.SetActive(true);
                    txt.text = strLanguage1;
                    pl.enabled = true;
                }
                else
                {
                    // Only the highlight is turned off here, so the panel and text are left as the
                    // hit object's own script sets them.
                    gmeHighLightVR.SetActive(false);
                }
            }
            else
            {
                pl.enabled = false;
                txt.text = string.Empty;
                gmeHighLightVR.SetActive(false);
            }
        }
        else
        {
            gmeHighLightVR.SetActive(false);
        }
    }
    IEnumerator later()
    {     
        // Until this lookup runs, strLanguage1 keeps whatever value the inspector gave it.
        yield return new WaitForSeconds(0.5f);
        strLanguage1 = Lab3D.languagesDic[info];
    }
    void OnMouseOver()
    {
        pl.enabled = true;
        txt.text = strLanguage1;
    }
    void OnMouseExit()
    {
        pl.enabled = false;
        txt.text = string.Empty;
    }
}
