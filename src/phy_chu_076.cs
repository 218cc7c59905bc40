/*
 * Button handlers for the experiment's interface. xiao shows the two xiaodao objects for one
 * second, swaps XiaoBtn for btn and showBtn, and sets gz.isFlash. ShowViewClick toggles the
 * description panel and its label. Again restarts the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_chu_076 : MonoBehaviour
{

    public GameObject btn, XiaoBtn, showBtn, xiaodaoleft, xiaodaoright;

    public fenzijianyouyingli gz;


    public bool isShow;
    public Text text;
    public GameObject view;
    // Start is called before the first frame update
    void Start()
    {

        isShow = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void xiao()
    {
        xiaodaoleft.SetActive(true);
        xiaodaoright.SetActive(true);
        Destroy(xiaodaoleft, 1);
        Destroy(xiaodaoright, 1);
        btn.SetActive(true);
        XiaoBtn.gameObject.SetActive(false);
        gz.isFlash = true;
        showBtn.SetActive(true);
    }

    public void ShowViewClick()
    {
        if (isShow)
        {
            isShow = false;
            text.text = "实验目的";
        }
        else
        {
            isShow = true;
            text.text = "隐藏说明";

        }
        view.SetActive(isShow);

    }
    public void Again()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        iTween.Stop();
        // Cleared before the reload because each lab object, such as fenzijianyouyingli_fama, adds
        // itself to this list again in Awake.
        Lab3D.labObjs.Clear();
        SceneManager.LoadScene(currentScene.name);
    }

}
