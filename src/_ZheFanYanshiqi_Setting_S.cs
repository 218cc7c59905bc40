using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Security.Cryptography;

public class _ZheFanYanshiqi_Setting_S : MonoBehaviour
{
    private GameObject ZheSheFanSheYanShiQi;
    private GameObject BanYuanBoLi;
    private GameObject PinMianJing;
    private GameObject AoTuJing;

    public Toggle PMJ_toggle;
    public Toggle ATJ_toggle;

    // Use this for initialization
    void Awake()
    {
    }
    void Start()
    {
    }
    void Update()
    {
    }
    public void OnMouseEnter()
    {
        // The toggle handlers need these lookups, and the fields stay null until the pointer first
        // enters. GameObject.Find skips inactive objects, so a plate found once is kept while hidden.
        if (BanYuanBoLi == null)
            BanYuanBoLi = GameObject.Find("UnreadableName1");
        ZheSheFanSheYanShiQi = GameObject.Find("UnreadableName2");
        AoTuJing = Lab3D.GetChildGameObjectStartsWith(ZheSheFanSheYanShiQi, "UnreadableName3");
        PinMianJing = Lab3D.GetChildGameObjectStartsWith(ZheSheFanSheYanShiQi, "UnreadableName4");
    }
    public void YBLToggle(bool OnOff_0)
    {
        BanYuanBoLi.SetActive(OnOff_0);
    }
    public void PMJToggle(bool OnOff_1)
    {
        PinMianJing.SetActive(OnOff_1);
    }
    public void AUJToggle(bool OnOff_2)
    {
        AoTuJing.SetActive(OnOff_2);
    }
    public void OnClickClose()
    {
        // The panel is moved off screen rather than deactivated, so it stays active.
        this.gameObject.transform.position = new Vector2(1000f, 1000f);
    }
}
