/*
 * Runs a staged sequence by animating float properties on the materials of shui1 and shui2, plus a
 * few iTween animations. Start zeroes _FullAmount on both and _ColorPosition on shui2. jashui arms
 * the first stage, which fills to 0.08. jiayou arms the second stage only after the first has
 * pushed shui2's _ColorPosition to 0.08. That second stage, on finishing, starts one-time
 * 20-second colour tweens. jiaganzhaoji separately drops mianhua and then saizi into place.
 */
using UnityEngine;

public class tedeshengxiutiaojiandetanjiu : MonoBehaviour
{
    public Transform shui1;
    public Transform shui2;

    public GameObject mianhua;

    public GameObject saizi;

    public Transform ding1;
    public Transform ding2;
    public Transform ding3;

    public Material mat;

    bool b1;
    bool bb1;
    bool b2;
    bool bb2;
    bool b3;


    public float h1;
    public float h2;

    void Start()
    {
        Debug.Log(shui1.GetComponent<Renderer>().material.GetFloat("_FullAmount"));
        Debug.Log(shui1.GetComponent<Renderer>().material.GetFloat("_ColorPosition"));

        shui1.GetComponent<Renderer>().material.SetFloat("_FullAmount", 0);
        shui2.GetComponent<Renderer>().material.SetFloat("_FullAmount", 0);

        shui2.GetComponent<Renderer>().material.SetFloat("_ColorPosition", 0);
    }

    // Update is called once per frame
    void Update()
    {

        if (b1)
        {
            float t;
            // Progress is read back from the material each frame, so the material itself holds
            // this stage's state.
            t = shui2.GetComponent<Renderer>().material.GetFloat("_FullAmount");

            t += Time.deltaTime * 0.03f;
            // Rising from 0 at 0.03 per second, the 0.08 cap is reached after about 2.7 seconds,
            // which ends the stage.
            if (t > 0.08f)
            {
                t = 0.08f;
                b1 = false;
            }
            shui2.GetComponent<Renderer>().material.SetFloat("_FullAmount", t);
            // shui2's _ColorPosition follows the same value, which is what jiayou waits on.
            shui2.GetComponent<Renderer>().material.SetFloat("_ColorPosition", t);
            shui1.GetComponent<Renderer>().material.SetFloat("_FullAmount", t);
        }

        if (b2)
        {
            float tmp;
            tmp = shui2.GetComponent<Renderer>().material.GetFloat("_ColorPosition");

            tmp += Time.deltaTime * 0.04f;
            // Starting from 0.08 at 0.04 per second, the 0.11 cap takes about 0.75 seconds.
            if (tmp > 0.11f)
            {
                tmp = 0.11f;
                b2 = false;
                bb2 = true;
                bb1 = true;
            }
            shui2.GetComponent<Renderer>().material.SetFloat("_ColorPosition", tmp);
        }

        if (bb1)
        {
            // Cleared at once so the 20-second colour tweens start only once.
            bb1 = false;

            iTween.ColorTo(ding1.gameObject, new Color(0,0,0,1),20);
            iTween.ColorTo(shui1.gameObject, mat.color, 20);
        }

    }


    public void jashui()
    {
        b1 = true;
        
    }

    public void jiayou()
    {
        // Calls made before the first stage reaches 0.08 are ignored.
        if (shui2.GetComponent<Renderer>().material.GetFloat("_ColorPosition") < 0.08f)
            return;
        b2 = true;
    }

    public void jiaganzhaoji()
    {
        mianhua.SetActive(true);

        Vector3 pos = new Vector3(mianhua.transform.position.x, mianhua.transform.position.y + 0.1f, mianhua.transform.position.z);


        // MoveFrom jumps mianhua 0.1 units up and animates it back down over 1 second, then calls
        // fun1 on this object.
        iTween.MoveFrom(mianhua, iTween.Hash("position", pos, "time", 1, "oncomplete", "fun1", "oncompletetarget", this.gameObject));

    }
    void fun1()
    {
        saizi.SetActive(true);

        Vector3 pos = new Vector3(saizi.transform.position.x, saizi.transform.position.y+0.05f, saizi.transform.position.z);


        iTween.MoveFrom(saizi, pos, 1);
     
    }





}
