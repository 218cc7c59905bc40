/*
 * Simulates a level-controlled relay. Each frame, the slider sets the water column's height, and a
 * y scale of 41 or more counts as full. When the tank is full and the left switch is closed, the
 * armature tilts. The right switch powers the lamps: red shows the pulled-in state and green shows
 * the rest state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class guanchashiyongjidianqi : MonoBehaviour
{
    public Transform shui;
    public Transform kaiguanl;
    public Transform kaiguanr;
    public LensFlare rdeng;
    public LensFlare gdeng;
    public Slider sd;
    bool man;
    // Use this for initialization
    void Start()
    {
        rdeng.enabled = false;
        gdeng.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        shui.localScale = new Vector3(shui.localScale.x, sd.value, shui.localScale.z);
        // For example, a slider value of 41 sets man to true, while 40.9 leaves it false.
        if (shui.localScale.y >= 41f)
        {
            man = true;
        }
        else
        {
            man = false;
        }

        // eulerAngles.z lies in [0, 360), so only angles from 0 up to 20 count as closed. A switch
        // at 350° (that is, −10°) counts as open.
        if (man && kaiguanl.rotation.eulerAngles.z < 20f)
        {
            // Tilts the armature 0.9° away from its 270° rest angle.
            transform.rotation = Quaternion.Euler(269.1f, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
        }
        else
        {
            transform.rotation = Quaternion.Euler(270f, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
        }

        // With the right switch open, both lamps stay dark whatever the level.
        if (kaiguanr.rotation.eulerAngles.z < 20f)
        {
            // Red means the armature is pulled down (tank full and left switch closed).
            if (man && kaiguanl.rotation.eulerAngles.z < 20f)
            {
                rdeng.enabled = true;
                gdeng.enabled = false;
            }
            else
            {
                //  将绿色信号灯打开 红色关闭
                rdeng.enabled = false;
                gdeng.enabled = true;
            }
        }
        else
        {
            rdeng.enabled = false;
            gdeng.enabled = false;
        }
    }
}
