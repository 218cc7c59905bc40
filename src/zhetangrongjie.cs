/*
 * jiatang shows yaoshao and daoyan and rotates yaoshao over 1 second. fun1 then hides both, shows
 * tang and bolibang, sends bolibang along the "Paht3" path for 5 seconds and shrinks tang to zero
 * over 7.5 seconds, after which fun2 runs.
 */
using UnityEngine;

public class zhetangrongjie : MonoBehaviour
{
    public Transform yaoshao;

    public ParticleSystem daoyan;

    public GameObject tang;

    public GameObject bolibang;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void jiatang()
    {
        yaoshao.gameObject.SetActive(true);
        // fun1 is found by name on this object, so renaming it breaks the callback.
        iTween.RotateTo(yaoshao.gameObject, iTween.Hash("rotation", new Vector3(90, 180, 0), "time", 1.0f, "oncomplete", "fun1", "oncompletetarget", this.gameObject));
        daoyan.gameObject.SetActive(true);
    }

    void fun1()
    {
        yaoshao.gameObject.SetActive(false);
        daoyan.gameObject.SetActive(false);
        tang.SetActive(true);
        bolibang.SetActive(true);

        iTween.MoveTo(bolibang, iTween.Hash("path", iTweenPath.GetPath("Paht3"), "time", 5.0f, "isLocal", false, "looktime", 0.5f));

        iTween.ScaleTo(tang, iTween.Hash("Scale", new Vector3(0, 0, 0), "time",7.5f, "oncomplete" , "fun2", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear));


    }

    void fun2()
    {
        // With no arguments this stops every running iTween tween in the scene.
        iTween.Stop();
    }








}
