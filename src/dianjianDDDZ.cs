/*
 * Snaps this object between two fixed poses, Euler (270,270,270) and (315,270,270), with isbihe
 * true for the 270 pose. Entering a trigger tagged 罗盘 starts a timer, and 0.2 s later Update snaps
 * the object once to one of the poses. A ray hit plus a trigger press, or a mouse click, toggles
 * between the two poses.
 */
using UnityEngine;
/// <summary>
/// 将 顶端点击对准
/// </summary>
public class dianjianDDDZ : MonoBehaviour
{
    private float fTimeTriggleExit;
    private bool Isch = false;//触发后只自动切换一次
    private bool isbihe = false;

    public dianjianDDDZ()
    {
    }
    void Update()
    {
        #region 完成自动识别
        // Each new entry restarts the timer, so the snap waits until 0.2 s after the latest entry.
        if (UnityEngine.Time.time - fTimeTriggleExit > 0.2f)
        {
            if (fTimeTriggleExit != 0)//已经触发过，计时时间才不会为0
            {
                if (Isch == false)
                {
                    Vector3 a1 = this.transform.rotation.eulerAngles;
                    // Euler x is read in the 0–360 range, so x = 320 snaps to 270 with isbihe
                    // true, while x = 300 snaps to 315.
                    if (a1.x > 314)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(270f, 270f, 270f));
                        isbihe = true;
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(315f, 270f, 270f));
                        isbihe = false;
                    }
                    Isch = true;
                }
            }
        }

        // The pose toggles only while ShowLine's current ray target is this object and ShowLine
        // reports a trigger press.
        if (ShowLine.ObjInHandforRay != null)
        {
            if (ShowLine.ObjInHandforRay == this.gameObject)//检测射线检测到指定物体
            {
                if (ShowLine.TriggerPressedThisFrame)
                {
                    if (isbihe == true)
                    {
                        transform.rotation = Quaternion.Euler(315f, 270f, 270f);
                        isbihe = false;
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(270f, 270f, 270f);
                        isbihe = true;
                    }
                }
            }
        }
        #endregion
    }

    private void OnTriggerEnter(Collider other)//工具中触发器
    {
        if (other.tag == "罗盘")
        {
            fTimeTriggleExit = Time.time;//检测"箭头"与“指定物体”碰撞后的初始时间
            Isch = false;
        }
    }



    private void OnMouseDown()//工具中碰撞器
    {

        if (isbihe == true)
        {
            transform.rotation = Quaternion.Euler(315f, 270f, 270f);
            isbihe = false;
        }
        else
        {
            transform.rotation = Quaternion.Euler(270f, 270f, 270f);
            isbihe = true;
        }


    }
}
