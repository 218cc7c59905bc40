/*
 * Fills a notes panel from the static name and notes text on _CanvasHomeTongBu_S, then reads a
 * text resource named after that name. Two tagged sections in the resource set the on-state and
 * colour of six toggles: four toggles come from the first section and two from the second. If the
 * resource is missing, all six toggles are hidden. Each frame, the message, content, scroll view
 * and panel are resized to fit the message text, with a height limit tied to the screen height.
 */
using UnityEngine.UI;
using UnityEngine;

public class _NotesBox_S : MonoBehaviour
{
    public GameObject gmeTitle;
    public GameObject gmeMessage;
    public GameObject Content;
    public GameObject ScrView;
    public GameObject gamPanelBody;
    public Toggle t1, t2, t3, t4, t5, t6;
    /// <summary>
    /// Holds the loaded resource text, or an empty string when the resource is not found, so the
    /// later IndexOf calls return -1.
    /// </summary>
    string str;

    // Use this for initialization
    void Start()
    {
        gmeTitle.GetComponent<Text>().text = _CanvasHomeTongBu_S.prefabname;
        gmeMessage.GetComponent<Text>().text = _CanvasHomeTongBu_S.notes;
        gameObject.AddComponent<ExamReportPanelMove>();
        Content.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

        // The resource path is "t/" plus the prefab name plus ".t". The text is taken from the
        // object's ToString.
        if (Resources.Load("t/" + _CanvasHomeTongBu_S.prefabname + ".t") != null)
        {
            str = Resources.Load("t/" + _CanvasHomeTongBu_S.prefabname + ".t").ToString();
        }
        else
        {
            print("没有找到资源：" + "t/" + _CanvasHomeTongBu_S.prefabname + ".t");
            str = string.Empty;
        }

        // The first section runs from 13 characters after the "<目的>" tag up to the "<手順>" tag.
        int s1 = str.IndexOf("<目的>");
        int s2 = str.IndexOf("<手順>");
        if (s1 != -1)
        {
            string c = str.Substring(s1 + 13, s2 - s1 - 13);

            t1.gameObject.SetActive(true);
            t2.gameObject.SetActive(true);
            t3.gameObject.SetActive(true);
            t4.gameObject.SetActive(true);

            // If "tou" appears anywhere in the section, all four toggles are turned off and drawn
            // white, and the digits are not read.
            if (c.IndexOf("tou") != -1)
            {
                t1.isOn = false;
                t2.isOn = false;
                t3.isOn = false;
                t4.isOn = false;
                HuiFuColor(t1.gameObject);
                HuiFuColor(t2.gameObject);
                HuiFuColor(t3.gameObject);
                HuiFuColor(t4.gameObject);
            }
            else
            {
                // Otherwise, characters 0 to 3 each drive one toggle: any character other than '0'
                // turns it on and orange. For example, "1001" turns on t1 and t4 and turns off t2
                // and t3.
                if (c[0] != '0')
                {
                    t1.isOn = true;
                    ChangeToggleColor(t1.gameObject);
                }
                else
                {
                    t1.isOn = false;
                    HuiFuColor(t1.gameObject);
                }

                if (c[1] != '0')
                {
                    t2.isOn = true;
                    ChangeToggleColor(t2.gameObject);
                }
                else
                {
                    t2.isOn = false;
                    HuiFuColor(t2.gameObject);
                }

                if (c[2] != '0')
                {
                    t3.isOn = true;
                    ChangeToggleColor(t3.gameObject);
                }
                else
                {
                    t3.isOn = false;
                    HuiFuColor(t3.gameObject);
                }

                if (c[3] != '0')
                {
                    t4.isOn = true;
                    ChangeToggleColor(t4.gameObject);
                }
                else
                {
                    t4.isOn = false;
                    HuiFuColor(t4.gameObject);
                }
            }
        }
        else
        {
            // Without the first tag, the four toggles are hidden instead of being reset.
            t1.gameObject.SetActive(false);
            t2.gameObject.SetActive(false);
            t3.gameObject.SetActive(false);
            t4.gameObject.SetActive(false);
        }

        int kanre = str.IndexOf("<関連用語>");
        int sansho = str.IndexOf("<解説/参照記事>");
        if (kanre != -1)
        {
            // The second section starts 11 characters after "<関連用語>" and ends at "<解説/参照記事>".
            string mee = str.Substring(kanre + 11, sansho - kanre - 11);

            t5.gameObject.SetActive(true);
            t6.gameObject.SetActive(true);

            // t5 and t6 act as a pair, and exactly one of them is on. "tou" or a leading '0'
            // selects t5, and any other first character selects t6.
            if (mee.IndexOf("tou") != -1)
            {
                t5.isOn = true;
                t6.isOn = false;
                ChangeToggleColor(t5.gameObject);
                HuiFuColor(t6.gameObject);
            }
            else if (mee[0] != '0')
            {
                t5.isOn = false;
                HuiFuColor(t5.gameObject);
                t6.isOn = true;
                ChangeToggleColor(t6.gameObject);
            }
            else
            {
                t5.isOn = true;
                ChangeToggleColor(t5.gameObject);
                t6.isOn = false;
                HuiFuColor(t6.gameObject);
            }
        }
        else
        {
            t5.gameObject.SetActive(false);
            t6.gameObject.SetActive(false);
        }
    }


    // Update is called once per frame
    void Update()
    {
        // The message height is half the Text's preferred height plus 4.5, and the content is 5
        // taller. For example, a preferred height of 200 gives 104.5 and a content height of
        // 109.5.
        float height2 = gmeMessage.GetComponent<Text>().preferredHeight * 0.5f + 4.5f;
        gmeMessage.GetComponent<RectTransform>().sizeDelta = new Vector2(460, height2);
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, height2 + 5);

        // On a 1080-pixel-high screen the limit is 216. The 104.5 height fits, so the panel
        // becomes 250 by 124.5 and the scroll view becomes 250 by 109.5.
        if (height2 < Screen.height / 5f)
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(250, height2 + 20);
            ScrView.GetComponent<RectTransform>().sizeDelta = new Vector2(250, height2 + 5);
            gamPanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gamPanelBody.GetComponent<RectTransform>().sizeDelta.x, ScrView.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            // Text that is too tall is capped at one fifth of the screen height, and the rest
            // scrolls.
            ScrView.GetComponent<RectTransform>().sizeDelta = new Vector2(250, Screen.height / 5f);
            gamPanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gamPanelBody.GetComponent<RectTransform>().sizeDelta.x, ScrView.GetComponent<RectTransform>().sizeDelta.y);
            GetComponent<RectTransform>().sizeDelta = new Vector2(250, Screen.height / 5f + 15);
        }
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Marks a toggle as on by making its "Background" image and "Text" label orange.
    /// </summary>
    void ChangeToggleColor(GameObject tg)
    {
        GameObject te = Lab3D.GetChildGameObjectStartsWith(tg, "Background");
        te.GetComponent<Image>().color = new Color(241f / 255, 143f / 255, 55f / 255, 1);

        GameObject me = Lab3D.GetChildGameObjectStartsWith(tg, "Text");
        me.GetComponent<Text>().color = new Color(241f / 255, 143f / 255, 55f / 255, 1);
    }

    /// <summary>
    /// Resets the same two children of a toggle to opaque white.
    /// </summary>
    void HuiFuColor(GameObject tg)
    {
        GameObject me = Lab3D.GetChildGameObjectStartsWith(tg, "Background");
        me.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1);

        GameObject te = Lab3D.GetChildGameObjectStartsWith(tg, "Text");
        te.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1);
    }
}
