/*
 * Drives a magnet demo scene. Putting the ciTie transform at the world origin, by its button or by
 * clicking it while it is on layer 8, starts a timer that steps through the children of ciFenTra
 * one at a time. Moving it to (0.5,0,0) stops that stepping. A second button shows or hides
 * shiYiTu; while shown, shiYiTu snaps onto ciTie whenever it is within disOffset and the mouse is
 * idle, and isXiFu records the snap so later ciTie moves carry it along.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class phy_chu_047 : MonoBehaviour
{
    public UnityEngine.Transform ciTie;
    public UnityEngine.Transform ciFenTra;
    public UnityEngine.Transform shiYiTu;
    public UnityEngine.UI.Text ciTieButtonText;
    public UnityEngine.UI.Text ciGanXianButtonText;
    public bool showCiGanXian;
    /// <summary>
    /// Index of the currently active ciFenTra child, running from 0 up to 5.
    /// </summary>
    public int countNum;
    public float time;
    public float timeOffset;
    public float disOffset;
    public bool isXiFu;
    string strLanguage1, strLanguage2, strLanguage3, strLanguage4;
    public Text textBtnReset;
    void Start()
    {
        Lab3D.currentSceneName = "phy_chu_047";
        Lab3D.currentSceneTitleName = LanguageLoder.GetCurrentLanguageText("phy_chu_047");
        Lab3D.currentSceneNotesName = LanguageLoder.GetCurrentLanguageText("phy_chu_047_01");

        ChangeLanguage();

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.33f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.4f, -0.8f);

        Lab3D.titleNamePY = "phy_chu_047";
    }

    void Update()
    {
        // The timer only advances while ciTie is exactly at the origin; time is not reset when
        // ciTie leaves, so stepping resumes with the time already gathered.
        if (ciTie.position == Vector3.zero)
        {
            time += Time.deltaTime;
            if (time > timeOffset)
            {
                // countNum stops at 5, so the last child shown is index 5 and ciFenTra needs at
                // least six children; after that time keeps growing but nothing changes.
                if (countNum < 5)
                {
                    ciFenTra.GetChild(countNum).gameObject.SetActive(false);
                    ciFenTra.GetChild(countNum + 1).gameObject.SetActive(true);
                    countNum++;
                    time = 0;
                }
            }
        }

        // A click on ciTie itself (layer 8 with mouseState 1) does the same toggle as
        // OnClickCiTiButton; resetting the layer and mouseState to 0 makes one click toggle only
        // once.
        if (ciTie.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (ciTie.position != Vector3.zero)
                {
                    ciTie.position = Vector3.zero;
                    ciTieButtonText.text = strLanguage1;
                }
                else
                {
                    ciTie.position = new Vector3(0.5f, 0, 0);
                    ciTieButtonText.text = strLanguage2;
                }
                ciTie.gameObject.layer = 0;
                Lab3D.mouseState = 0;
                ShowLine.IsResUse = true;
            }
        }

        if (showCiGanXian)
        {
            Vector3 v = shiYiTu.position - ciTie.position;
            // Snapping needs mouseState 0, so shiYiTu is not pulled while a mouse action is in
            // progress; isXiFu clears only once the distance reaches disOffset.
            if (v.magnitude < disOffset && Lab3D.mouseState == 0)
            {
                shiYiTu.position = ciTie.position;
                isXiFu = true;
            }
            else if (v.magnitude >= disOffset)
            {
                isXiFu = false;
            }
        }
        else
        {
            // While hidden, shiYiTu is kept on ciTie with a fixed 180° yaw.
            shiYiTu.position = ciTie.position;
            shiYiTu.localEulerAngles = new Vector3(0, 180, 0);
        }
    }

    public void OnClickCiTiButton()
    {
        if (ciTie.position != Vector3.zero)
        {
            ciTie.position = Vector3.zero;
            ciTieButtonText.text = strLanguage1;

        }
        else
        {
            ciTie.position = new Vector3(0.5f, 0, 0);
            ciTieButtonText.text = strLanguage2;
        }

        // Only a snapped shiYiTu follows the move; an unsnapped one stays where it was.
        if (isXiFu)
        {
            shiYiTu.position = ciTie.position;
        }
    }
    public void OnClickCiGanXianButton()
    {
        showCiGanXian = !showCiGanXian;

        if (showCiGanXian == false)
        {
            ciGanXianButtonText.text = strLanguage4;
            shiYiTu.gameObject.SetActive(false);
        }
        else
        {
            shiYiTu.gameObject.SetActive(true);
            ciGanXianButtonText.text = strLanguage3;
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
    public void buttonclick()
    {
        // Clears Lab3D.labObjs, then reloads the active scene by name, which restarts every
        // component including this one.
        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void ChangeLanguage()
    {
        // LoadLanguages fills languagesDic for currentSceneName, which is why Start sets that name
        // first; both button labels are then reset to strLanguage2 and strLanguage4.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["041_ci_tie_button_text_1"];
        strLanguage2 = Lab3D.languagesDic["041_ci_tie_button_text_2"];
        ciTieButtonText.text = strLanguage2;

        strLanguage3 = Lab3D.languagesDic["041_ci_gan_xian_button_text_1"];
        strLanguage4 = Lab3D.languagesDic["041_ci_gan_xian_button_text_2"];
        ciGanXianButtonText.text = strLanguage4;

        textBtnReset.text = Lab3D.languagesDic["ResetSence"];
    }

}
