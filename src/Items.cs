using UnityEngine;
using UnityEngine.UI;

public class Items : MonoBehaviour
{
    public GameObject GmeCanvasHomeTongBu;
    public _CanvasHomeTongBu_S otherScript;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEnter()
    {
		// The hover tint comes from the shared Lab3D color, and OnExit restores a fixed gray.
		this.GetComponent<RawImage>().color = Lab3D.colorOrange;
    }

    public void OnExit()
    {
		this.GetComponent<RawImage>().color = new Color(148f / 255f, 148f / 255f, 148f / 255f);
    }

}
