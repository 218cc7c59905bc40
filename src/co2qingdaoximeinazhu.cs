/*
 * Plays a chained animation on shaobei. Each iTween tween names the next private step as its
 * oncomplete callback on this object, so calling qindao moves and tilts shaobei, rotates it in two
 * linear stages, and swaps each huomiao object for a yanwu one along the way.
 */
using UnityEngine;

public class co2qingdaoximeinazhu : MonoBehaviour
{
    public GameObject huomiao1;
    public GameObject huomiao2;
    public GameObject yanwu1;
    public GameObject yanwu2;
    public GameObject shaobei;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void qindao()
    {
        iTween.MoveTo(shaobei, iTween.Hash("position", new Vector3(.063f, .157f, 0), "oncomplete", "qidao1", "time", 1, "oncompletetarget", this.gameObject));
        // Runs alongside the move and reaches 30 degrees in the same second.
        iTween.RotateTo(shaobei, new Vector3(0, 0, 30), 1);
    }

    void qidao1()
    {
        iTween.RotateTo(shaobei, iTween.Hash("rotation", new Vector3(0, 0, 90), "oncomplete", "qidao2", "time", 2, "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear));
    }

    void qidao2()
    {
        iTween.RotateTo(shaobei, iTween.Hash("rotation", new Vector3(0, 0, 150), "oncomplete", "qidao3", "time", 2, "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear));

        yanwu1.gameObject.SetActive(true);
        huomiao1.gameObject.SetActive(false);
    }

    void qidao3()
    {
        huomiao2.gameObject.SetActive(false);
        yanwu2.gameObject.SetActive(true);
    }
}
