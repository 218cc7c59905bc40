/*
 * Moves one shared marker image, found by name, onto this object when BiaoShowImage is called, and
 * records the object's row index on phy_chu_090.instance, or -1 once hidden. The transform and
 * canSetFalse are static, so all instances share them. Update keeps searching until the image
 * exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_chu_090_ShadowImage : MonoBehaviour {

    public static bool canSetFalse;
    public static Transform biaoImageTra;

    void Start()
    {
        canSetFalse = false;

        if((GameObject.Find("tempShadowBiaoImage") != null))
        {
            biaoImageTra = GameObject.Find("tempShadowBiaoImage").transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(biaoImageTra == null)
        {
            GameObject biaoImageObj = GameObject.Find("tempShadowBiaoImage");
            if(biaoImageObj != null)
            {
                biaoImageTra = biaoImageObj.transform;
            }
        }
    }

    /// <summary>
    /// 显示制图标动态图片
    /// </summary>
    public void BiaoShowImage()
    {
        // Calling again at the same spot while the image is shown hides it; a call from any other
        // spot moves it here.
        if(biaoImageTra.gameObject.activeSelf && biaoImageTra.position == this.transform.position)
        {
            biaoImageTra.gameObject.SetActive(false);
            phy_chu_090.instance.clearInt = -1;
        }
        else
        {
            canSetFalse = false;
            StartCoroutine("SetActive");
            biaoImageTra.position = this.transform.position;
            phy_chu_090.instance.clearInt = int.Parse(this.transform.parent.name);
        }
    }

    IEnumerator SetActive()
    {
        // Activation waits until the end of the frame, and canSetFalse turns true 0.3 s later.
        yield return new WaitForEndOfFrame();

        biaoImageTra.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        canSetFalse = true;
    }
}
