/*
 * Each frame turns fenzheng 60 times faster than shizheng and, while the switch object's
 * switchState is true, swings xiaochui back and forth.
 */
using UnityEngine;

public class laozhong : MonoBehaviour {

    private GameObject gmeSwitch;
    public Transform shizheng;
	public Transform fenzheng;
    public Transform xiaochui;
    public float speed;
	private float tmp;
	private float flg = -1f;


	// Use this for initialization
	void Start () {
        gmeSwitch = GameObject.Find("图标_关切换");
	}
	
	// Update is called once per frame
	void Update () {
		fenzheng.Rotate(0f, 0f, Time.deltaTime/10);
		shizheng.Rotate(0f, 0f, Time.deltaTime/600);

		if (gmeSwitch.GetComponent<_Switch_S>().switchState)
		{
			// tmp sums the swing; past 4 it turns down, below -40 up.
			if (tmp>4f)
			{
				flg=-1f;
			}

			if (tmp<-40f)
			{
				flg=1f;
			}


			tmp+=flg*speed*Time.deltaTime;
			xiaochui.Rotate(0f, 0f, flg*speed*Time.deltaTime);

		}

	}
}
