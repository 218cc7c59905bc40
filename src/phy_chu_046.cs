/*
 * Runs a magnet-interaction scene. Start records where the magnet c and the seven objects c1 to c7
 * begin, sets up the shared Lab3D camera and scene labels, collects each object's xiaocizheng046
 * component and loads the button text. PutInGmeCiTie shows or hides the magnet and copies that
 * state into every collected component's ischanged flag. ShowLineCtrl keeps the line object
 * gmeLine and its IsShowLine flag in step with whether the magnet is present. buttonclick puts
 * everything back at its saved position, and ResetScene reloads the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_chu_046 : MonoBehaviour
{
    public Transform c, c1, c2, c3, c4, c5, c6, c7;
    /// <summary>
    /// Start-time positions of c and c1 to c7, written back by buttonclick.
    /// </summary>
    Vector3 ys, ys1, ys2, ys3, ys4, ys5, ys6, ys7;
    /// <summary>
    /// The position the magnet returns to each time PutInGmeCiTie toggles it.
    /// </summary>
    Vector3 Vec_C;
    private bool IsPutIn , IsShowLine;
    public Text PutInBtnText, LineBtnText;
    public GameObject gmeLine;
    List<xiaocizheng046> ListCiZhengCtrl = new List<xiaocizheng046>();

    public Text textBtnReset;
    private string strLanguage1, strLanguage2, strLanguage3, strLanguage4;
    void Start()
    {
        ys = c.position;

        if (c1)
        {
            ys1 = c1.position;
        }

        if (c2)
        {
            ys2 = c2.position;
        }

        if (c3)
        {
            ys3 = c3.position;
        }

        if (c1)
        {
            ys4 = c4.position;
        }

        if (c2)
        {
            ys5 = c5.position;
        }

        if (c3)
        {
            ys6 = c6.position;
        }

        if (c1)
        {
            ys7 = c7.position;
        }

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -0.8f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);

        Lab3D.currentSceneName = "phy_chu_046";

        Lab3D.currentSceneTitleName = "磁体的相互作用";

        Lab3D.currentSceneNotesName = "“制作”磁体,利用长条形无磁性铝块、铁块和磁铁头尾互相粘贴制成“磁铁”";

        Lab3D.titleNamePY = Lab3D.currentSceneName;

        Lab3D.labScene.iniTCamrea(GameObject.Find("mainCamera3").GetComponent<Camera>(), 1);

        // The list follows the order c1 to c7, and each of those objects needs a xiaocizheng046
        // component for the loop in PutInGmeCiTie.
        ListCiZhengCtrl.Add(c1.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c2.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c3.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c4.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c5.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c6.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c7.GetComponent<xiaocizheng046>());

        Vec_C = c.transform.position;

        // Runs last, so PutInBtnText and LineBtnText start on strLanguage1 and strLanguage3, which
        // match IsPutIn and IsShowLine both starting false.
        ChangeLanguage();
    }

    public void buttonclick()
    {
        c1.position = ys1;
        c2.position = ys2;
        c3.position = ys3;
        c4.position = ys4;
        c5.position = ys5;
        c6.position = ys6;
        c7.position = ys7;
        c.position = ys;
    }

    public void PutInGmeCiTie()
    {
        IsPutIn = !IsPutIn;

        PutInBtnText.text = !IsPutIn ? strLanguage1 : strLanguage2;

        c.gameObject.SetActive(IsPutIn);

        // Every toggle, hiding included, moves the magnet back to its Start position.
        c.transform.position = Vec_C;

        Lab3D.UpdatePlayerAndPlayerControl();

        for(int i = 0; i < ListCiZhengCtrl.Count; i++)
        {
            ListCiZhengCtrl[i].ischanged = IsPutIn;
        }
        
        // Removing the magnet while the line is showing goes through ShowLineCtrl. That call flips
        // IsShowLine off and, because IsPutIn is now false, hides gmeLine.
        if (!IsPutIn)
        {
            if (gmeLine.activeSelf)
            {
                ShowLineCtrl();
            }
        }

        // If ShowLineCtrl was pressed while the magnet was out, IsShowLine is true but gmeLine
        // stayed hidden. When the magnet goes back in, the flag is cleared here, so ShowLineCtrl
        // flips it back to true and turns gmeLine on, and the flag and the line agree again.
        if (IsShowLine && !gmeLine.activeSelf)
        {
            IsShowLine = !IsShowLine;
            ShowLineCtrl();
        }
    }

    public void ShowLineCtrl()
    {
        IsShowLine = !IsShowLine;

        // The line can become visible only while the magnet is in. Otherwise it is forced off,
        // although IsShowLine still flips.
        if (IsPutIn)
        {
            gmeLine.SetActive(!gmeLine.activeSelf);
        }
        else
        {
            gmeLine.SetActive(false);
        }

        // Each call moves the line onto the magnet and gives it a fixed orientation.
        gmeLine.transform.position = c.transform.position;
        gmeLine.transform.localEulerAngles = new Vector3(0, 90, 180);

        LineBtnText.text = !IsShowLine ? strLanguage3 : strLanguage4;

        Lab3D.UpdatePlayerAndPlayerControl();
    }


    public void ResetScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        // Fills Lab3D.languagesDic for this scene; every key read below has to be present in it.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textBtnReset.text = Lab3D.languagesDic["textBtnReset"];

        strLanguage1 = Lab3D.languagesDic["strLanguage1"];
        strLanguage2 = Lab3D.languagesDic["strLanguage2"];

        PutInBtnText.text = strLanguage1;

        strLanguage3 = Lab3D.languagesDic["strLanguage3"];
        strLanguage4 = Lab3D.languagesDic["strLanguage4"];

        LineBtnText.text = strLanguage3;
    }
}
