/*
 * Moves this object between three saved positions with iTween and switches the huomiao object on
 * and off. Each open and close step tweens over 0.5 seconds. Start hides the flame, open1 shows
 * it, and ximei hides it again.
 */
using UnityEngine;

public partial class shuidefeiten_jjd : MonoBehaviour {
	Vector3 v0, v1, v2;

	// Use this for initialization
    public GameObject huomiao;
	void Start () 
    {
        v0=transform.position;
        v1=new Vector3(v0.x-0.03f,v0.y+0.05f,v0.z);
        // The y here is an absolute 0.02, not an offset. For example, v0 (1, 0.9, 2) gives v1
        // (0.97, 0.95, 2) and v2 (0.87, 0.02, 2).
        v2=new Vector3(v1.x-0.1f,0.02f,v1.z);
		huomiao.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}
    
    // 打开盖子
    public void opengaizi()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", v1, "time", 0.5f, "easetype", "linear"));
    }
    // 打开灯坞
    void open1()
    {
        iTween.MoveTo(gameObject, v2, 0.5f);
        huomiao.SetActive(true);
    }
    // 关闭盖子
    public void closegaizi()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", v1, "time", 0.5f, "easetype", "linear"));
    }
    // 隐藏火苗
    void ximei()
    {
        huomiao.SetActive(false);
    }
    // 关闭灯坞
    void close1()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", v0, "time", 0.5f, "easetype", "linear"));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.15f, "easetype", "linear"));
    }
    void close2()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", v1, "time", 0.5f, "easetype", "linear"));
    }
    void close3()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", v0, "time", 0.5f));
    }
}
