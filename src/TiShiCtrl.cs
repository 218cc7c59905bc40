/*
 * Shows a short message box. Awake finds the message text, the panel body and three icon children,
 * hides every icon, hides the box, and publishes the component as the static instance.
 * TiShiMessageSet writes the text, sizes the background to the string's length and shows the box.
 * The two-argument overload also starts a coroutine that hides the box after the given number of
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TiShiCtrl : MonoBehaviour {
    public static TiShiCtrl instance;
    public GameObject gmeMessage;
    public GameObject gmePanelBody;
    private Image gmeImageMessage;
    private GameObject gmeImageGood;
    private GameObject gmeImageJingGao;
    private GameObject gmeImageTiShi;
    public Text textMessage;
    /// <summary>
    /// Seconds to wait before hiding; later() reads this value when it runs.
    /// </summary>
    private float timeDisAppear;

    void Awake()
    {
        textMessage = transform.Find("tishiMessage").GetComponent<Text>();
        gmePanelBody = transform.GetChild(0).gameObject;
        gmeImageGood = transform.Find("tishiImage").GetChild(0).gameObject;
        gmeImageGood.SetActive(false);
        gmeImageJingGao = transform.Find("tishiImage").GetChild(1).gameObject;
        gmeImageJingGao.SetActive(false);
        gmeImageTiShi = transform.Find("tishiImage").GetChild(2).gameObject;
        gmeImageTiShi.SetActive(false);
        textMessage.gameObject.SetActive(true);
        gmeMessage = this.gameObject;
        gmeImageMessage = this.GetComponent<Image>();
        SetGmeMessageFalse();
        // Set last, so the static reference stays null until this Awake has finished its lookups.
        instance = this;
    }

    /// <summary>
    /// Without a time, the box stays visible until SetGmeMessageFalse is called or a timed call
    /// hides it.
    /// </summary>
    public void TiShiMessageSet(string str)
    {
        textMessage.text = str;

        // Width grows by 14 per character plus 56 of padding; for example, 10 characters give
        // 10*14+46+10 = 196 wide by 50 high.
        gmeImageMessage.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(str.Length * 14 + 46 + 10, 50);

        gmeImageMessage.enabled = true;
        gmePanelBody.SetActive(true);
    }
    /// <summary>
    /// 提示自定义时间
    /// </summary>
    /// <param name="str">内容</param>
    /// <param name="time">显示时间</param>
    public void TiShiMessageSet(string str, float time)
    {
        gmeImageMessage.enabled = true;
        gmePanelBody.SetActive(true);
        textMessage.text = str;
        gmeImageMessage.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(str.Length * 14 + 46 + 10, 50);
        timeDisAppear = time;
        // Cancels a hide still pending from an earlier timed call, so the new message gets its
        // full time. It also stops any other coroutine on this component.
        StopAllCoroutines();
        StartCoroutine(later());
    }

    IEnumerator later()
    {
        yield return new WaitForSeconds(timeDisAppear);
        this.SetGmeMessageFalse();
    }
    public void SetGmeMessageFalse()
    {
        gmeImageMessage.enabled = false;
        gmePanelBody.SetActive(false);
    }
}
