/*
 * Runs the lid-capping sequence as a small state machine. ximie starts the lid toward a point
 * above the flame, disables this collider and clears the fire flags on phy_chu_001_b1. Update then
 * polls the lid's position. Each time the lid arrives at a target, the state advances and the next
 * iTween move starts: down to 0.1145, which also stops the flame, up to 0.1445, down again, and
 * back to state 0. OnTriggerEnter starts the sequence when the object named "huo_A1:huo" enters.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_001_UI : MonoBehaviour
{
    public GameObject gmeDengGai;
    public ParticleSystem huomiao;
    /// <summary>
    /// Update also uses values 2 to 4 for the later lowering and lifting steps.
    /// </summary>
    int iXiMieing;  // 0-熄灭 1-熄灭中

    // Update is called once per frame
    void Update()
    {
        if (iXiMieing == 1)
        {
            // The tolerance of 0.0001 means a step advances only once the tween has actually
            // reached its target.
            if (Vector3.Distance(new Vector3(-0.246f, 0.1562f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 2;
                // The flame particles are cleared only when the lid reaches the point above them.
                huomiao.Clear();
                huomiao.Stop();
                iTween.MoveTo(gmeDengGai, new Vector3(-0.247f, 0.1145f, 0), 0.5f);
            }
        }
        else if (iXiMieing == 2)
        {
            if (Vector3.Distance(new Vector3(-0.247f, 0.1145f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 3;
                iTween.MoveTo(gmeDengGai, new Vector3(-0.247f, 0.1445f, 0), 0.3f);
            }
        }
        else if (iXiMieing == 3)
        {
            if (Vector3.Distance(new Vector3(-0.247f, 0.1445f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 4;
                iTween.MoveTo(gmeDengGai, new Vector3(-0.247f, 0.1145f, 0), 0.3f);
            }
        }
        else if (iXiMieing == 4)
        {
            if (Vector3.Distance(new Vector3(-0.247f, 0.1145f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 0;
            }
        }
    }

    /// <summary>
    /// 设置灯盖为熄灭状态
    /// </summary>
    public void ximie()
    {
        iXiMieing = 1;
        iTween.MoveTo(gmeDengGai, new Vector3(-0.246f, 0.1562f, 0), 0.5f);
        // Disabling the collider keeps later trigger entries from restarting the sequence.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        phy_chu_001_b1.IsFire = false;
        phy_chu_001_b1.ishot = false;
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "huo_A1:huo")
        {
            // Makes the lid grabbable, then clears the lab's object list and resets the mouse
            // state before capping.
            this.gameObject.tag = "Grabbable";
            Lab3D.labObjs.Clear();
            Lab3D.mouseState = 0;
            ximie();
        }
    }
}
