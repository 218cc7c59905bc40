/*
 * Once its BoxCollider has been enabled, each collider tagged Particles that enters this trigger
 * calls buttonclick1 on the guangshizhengyangchuanbode component of qian_container_all.
 */
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

/// <summary>
/// 粒子进入触发区域时敲击磬
/// </summary>
public class DianDi : MonoBehaviour
{
    /// <summary>
    /// 碰撞体启用后才响应触发
    /// </summary>
    bool IsAct;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<BoxCollider>().enabled)
        {
            // The flag latches: nothing here sets it back to false.
            IsAct = true;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (IsAct)
        {
            if (other.tag == "Particles")
            {
                GameObject.Find("qian_container_all").GetComponent<guangshizhengyangchuanbode>().buttonclick1();
            }
        }
    }
}
