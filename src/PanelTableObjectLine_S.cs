/*
 * One row of a table panel. A press first clears every row's mark through
 * _PanelTableObject_S.SelectNull on gmeContent, then greys this row and sets isSelected. Toggle
 * changes are passed up along with this row's index.
 */
using UnityEngine;
using UnityEngine.UI;           //引入UI的库，这样才能调用UI组件


public class PanelTableObjectLine_S : MonoBehaviour
{
    public GameObject gmeContent;
    public Toggle toggle;

    /// <summary>
    /// PanelTableLine_TextData_S checks this flag, so a cell's editor opens only on a row that is
    /// already selected.
    /// </summary>
    public bool isSelected;
    public int index;
    public LabObjectTable labObjTable;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointDown()
    {
        // 标识
        Lab3D.isMouseCtrlButton = true;
        // 取消其它行标记
        gmeContent.GetComponent<_PanelTableObject_S>().SelectNull();
        // 设置颜色
        base.gameObject.GetComponent<Image>().color = new Vector4(0.5f, 0.5f, 0.5f, 0.5f);

        // 传递标记
        isSelected = true;
    }

    public void OnToggleChanged()
    {
        gmeContent.GetComponent<_PanelTableObject_S>().ChangeToggle(index, toggle.isOn);
    }


    public void OnTextDataDown()
    {
        if (isSelected == true)
        {
        }
    }


    public void NoMove()
    {
    }
}
