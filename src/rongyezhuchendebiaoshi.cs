/*
 * Plays a three-step animation for three parallel sets of scene objects, numbered 1 to 3, using
 * iTween. Each set is made of a shui, yaoshi, daoyan and shaobei object. Start sets one float
 * property on each shui material to -0.022. The public buttonclick methods show a set's yaoshi and
 * daoyan and rotate the yaoshi. The funN_1 methods hide them again and raise the shaobei, and the
 * funN_2 methods tint the shui and shake the shaobei. The three sets share no state.
 */
using UnityEngine;

public class rongyezhuchendebiaoshi : MonoBehaviour
{
    /// <summary>
    /// Fields with the same index belong to the same set, and each must be assigned in the
    /// Inspector or the method that uses it throws.
    /// </summary>
    public GameObject shui1;
    public GameObject shui2;
    public GameObject shui3;

    public GameObject yaoshi1;
    public GameObject yaoshi2;
    public GameObject yaoshi3;

    public GameObject daoyan1;
    public GameObject daoyan2;
    public GameObject daoyan3;

    public GameObject shaobei1;
    public GameObject shaobei2;
    public GameObject shaobei3;

    /// <summary>
    /// Only the color of each material is read, as the target tint for the shui with the same
    /// index.
    /// </summary>
    public Material m1;
    public Material m2;
    public Material m3;


    void Start()
    {
        // Renderer.material makes a per-object material instance, so other objects that share the
        // original material are not changed.
        shui1.GetComponent<Renderer>().material.SetFloat(ConverterHelper.AiVF0Wc6T(27076), -0.022f);
        shui2.GetComponent<Renderer>().material.SetFloat(ConverterHelper.AiVF0Wc6T(27076), -0.022f);
        shui3.GetComponent<Renderer>().material.SetFloat(ConverterHelper.AiVF0Wc6T(27076), -0.022f);
    }


    void Update()
    {

    }

    public void buttonclick1()
    {
        yaoshi1.gameObject.SetActive(true);
        // Rotates to the fixed angles (90, 180, 0), not by an offset, so a repeat click after the
        // first tween ends causes no more rotation.
        iTween.RotateTo(yaoshi1, iTween.Hash(ConverterHelper.AiVF0Wc6T(26822), new Vector3(90, 180, 0), ConverterHelper.AiVF0Wc6T(26740), 1f, ConverterHelper.AiVF0Wc6T(26752), ConverterHelper.AiVF0Wc6T(29416), ConverterHelper.AiVF0Wc6T(26922), gameObject));
        daoyan1.SetActive(true);
    }

    void fun1_1()
    {
        yaoshi1.gameObject.SetActive(false);
        daoyan1.SetActive(false);
        // The target height is read when the method is called, so each call lifts the object
        // again: y 1.000 becomes 1.015, then 1.030.
        iTween.MoveTo(shaobei1, iTween.Hash(ConverterHelper.AiVF0Wc6T(29432), shaobei1.transform.position.y + 0.015f, ConverterHelper.AiVF0Wc6T(26740), 0.5f, ConverterHelper.AiVF0Wc6T(26752), ConverterHelper.AiVF0Wc6T(29438), ConverterHelper.AiVF0Wc6T(26922), gameObject));
    }
    void fun1_2()
    {
        // The color tween and the z-axis shake of up to 10 degrees start at the same time but run
        // for different lengths, 3 s and 2 s.
        iTween.ColorTo(shui1, m1.color, 3f);
        iTween.ShakeRotation(shaobei1, new Vector3(0f, 0f, 10f), 2f);
    }

    /// <summary>
    /// Same steps as set 1, using the objects with index 2.
    /// </summary>
    public void buttonclick2()
    {
        yaoshi2.gameObject.SetActive(true);
        iTween.RotateTo(yaoshi2, iTween.Hash(ConverterHelper.AiVF0Wc6T(26822), new Vector3(90, 180, 0), ConverterHelper.AiVF0Wc6T(26740), 1f, ConverterHelper.AiVF0Wc6T(26752), ConverterHelper.AiVF0Wc6T(29454), ConverterHelper.AiVF0Wc6T(26922), gameObject));
        daoyan2.SetActive(true);
    }

    void fun2_1()
    {
        yaoshi2.gameObject.SetActive(false);
        daoyan2.SetActive(false);
        iTween.MoveTo(shaobei2, iTween.Hash(ConverterHelper.AiVF0Wc6T(29432), shaobei2.transform.position.y + 0.015f, ConverterHelper.AiVF0Wc6T(26740), 0.5f, ConverterHelper.AiVF0Wc6T(26752), ConverterHelper.AiVF0Wc6T(29470), ConverterHelper.AiVF0Wc6T(26922), gameObject));
    }
    void fun2_2()
    {
        iTween.ColorTo(shui2, m2.color, 3f);
        iTween.ShakeRotation(shaobei2, new Vector3(0f, 0f, 10f), 2f);
    }

    /// <summary>
    /// Same steps as set 1, using the objects with index 3.
    /// </summary>
    public void buttonclick3()
    {
        yaoshi3.gameObject.SetActive(true);
        iTween.RotateTo(yaoshi3, iTween.Hash(ConverterHelper.AiVF0Wc6T(26822), new Vector3(90, 180, 0), ConverterHelper.AiVF0Wc6T(26740), 1f, ConverterHelper.AiVF0Wc6T(26752), ConverterHelper.AiVF0Wc6T(29486), ConverterHelper.AiVF0Wc6T(26922), gameObject));
        daoyan3.SetActive(true);
    }

    void fun3_1()
    {
        yaoshi3.gameObject.SetActive(false);
        daoyan3.SetActive(false);
        iTween.MoveTo(shaobei3, iTween.Hash(ConverterHelper.AiVF0Wc6T(29432), shaobei3.transform.position.y + 0.015f, ConverterHelper.AiVF0Wc6T(26740), 0.5f, ConverterHelper.AiVF0Wc6T(26752), ConverterHelper.AiVF0Wc6T(29502), ConverterHelper.AiVF0Wc6T(26922), gameObject));
    }

    void fun3_2()
    {
        iTween.ColorTo(shui3, m3.color, 3f);
        iTween.ShakeRotation(shaobei3, new Vector3(0f, 0f, 10f), 2f);
    }
}
