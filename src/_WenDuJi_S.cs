using UnityEngine.UI;
using UnityEngine;

public class _WenDuJi_S : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject ShiShuTxt;

    private TextMesh XianShiTxt;
    void Start()
    {
        // ShiShuTxt must carry a TextMesh, or Update throws each frame.
        XianShiTxt = ShiShuTxt.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        XianShiTxt.text = "";

    }

}
