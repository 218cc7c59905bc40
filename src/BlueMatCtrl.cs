/*
 * On each trigger entry by an object named "NodeVR", raises this renderer's alpha by 8/225 and
 * lowers the other renderer's by the same step. It then hides the entering object and, while
 * Phy_chu_039_liu.instance.isShow is set, shows this renderer and its first child.
 */
using UnityEngine;

public class BlueMatCtrl : MonoBehaviour {

    public MeshRenderer render;
    MeshRenderer renderSelf;
    float a;
    float b;
    // Use this for initialization
    void Start () {
        renderSelf = GetComponent<MeshRenderer>();
	}


    public void OnTriggerEnter(Collider other)
    {
        if (other.name != "NodeVR")
            return;
        // a and b start at 0 and move 8 per hit, so after the first hit alpha here is 8/225 ≈
        // 0.036.
        a += 8;
        b -= 8;
        //自身表面层
        renderSelf.material.color = new Color(renderSelf.material.color.r, renderSelf.material.color.g, renderSelf.material.color.b, a / 225);
        //其它后层
        render.material.color = new Color(render.material.color.r, render.material.color.g, render.material.color.b, b / 225);

        other.gameObject.SetActive(false);

        if (Phy_chu_039_liu.instance.isShow)
        {
            renderSelf.enabled = true;
            transform.GetChild(0).gameObject.SetActive(true);
        }
       
    }
   
}
