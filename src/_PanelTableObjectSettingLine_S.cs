using UnityEngine;
using UnityEngine.UI;

public class _PanelTableObjectSettingLine_S : MonoBehaviour
{

    public GameObject gmePanelTableObjectSetting;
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
        // Panel must be assigned and carry _PanelTableObjectSetting_S, or this throws.
        gmePanelTableObjectSetting.GetComponent<_PanelTableObjectSetting_S>().SelectGme(this.gameObject);
    }
}
