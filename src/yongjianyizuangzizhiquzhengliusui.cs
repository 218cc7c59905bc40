/*
 * Runs a heating demo. jiarufeisi moves fs1, fs2 and ps along paths one after another through
 * iTween callbacks and then sets b. jiare works only once b is set: it shows the flame and bubbles
 * and starts the ramp in Update.
 */
using UnityEngine;

public class yongjianyizuangzizhiquzhengliusui : MonoBehaviour {
	public GameObject huomiao;                     //火苗
	public   ParticleSystem psqipao;	           //气泡粒子系统
	public   ParticleSystem psshuidi;	           //水滴
	public Transform sgshui;                       //水杯里的水
	public Transform shaopingshui;                 //烧瓶里的水
	public Transform shaobeisui;                   //烧杯里的碎屑
	public GameObject fs1;                         //发泡剂
	public GameObject fs2;                         //发泡剂2
	public GameObject ps;                          //片碱
	bool b;
	bool b1;
	bool b2;
	bool b3;
	private float tmpt; 
	private void Start()
	{
		shaobeisui.GetComponent<Renderer>().material.SetFloat("_Emission",0.02f);
	}
	void Update()
	{
		if (b1){
			// The bubble rate rises by 10 per second up to 100.
			float tmp = psqipao.emissionRate;
			tmp += Time.deltaTime * 10;
			if (tmp > 100){
				tmp = 100;
				// The start size grows only on frames where the rate is at its cap, by 0.001 per
				// second up to 0.015. The same frames set b2.
				float tmpr = psqipao.startSize;
				tmpr += Time.deltaTime * 0.001f;
				if (tmpr > 0.015f){
					tmpr = 0.015f;
				}
				psqipao.startSize = tmpr;
				b2 = true;
			}
			psqipao.emissionRate = tmp;
		}
		if (b2){
			// Once b2 is set, the drops stay active and the water emission rises by 0.001 per
			// second up to 0.05.
			psshuidi.gameObject.SetActive(true);
			float tmpe = sgshui.GetComponent<Renderer>().material.GetFloat("_Emission");
			tmpe += Time.deltaTime * 0.001f;
			if (tmpe > 0.05f){
				tmpe = 0.05f;
			}
			sgshui.GetComponent<Renderer>().material.SetFloat("_Emission",tmpe);
		}
	}
	//加入废弃
	public void jiarufeisi() {
		iTween.MoveTo(fs1, iTween.Hash("path", iTweenPath.GetPath("jarufeisi"), "time", 2, "oncompletetarget", gameObject, "oncomplete", "jarufeisi1"));
	}
	private void jarufeisi1() {
		iTween.MoveTo(fs2, iTween.Hash("path", iTweenPath.GetPath("jarufeisi2"), "time", 2, "oncompletetarget", gameObject, "oncomplete", "jarufeisi2"));
	}
	private void jarufeisi2() {
		iTween.MoveTo(ps, iTween.Hash("path", iTweenPath.GetPath("jarufeisi3"), "time", 2, "oncompletetarget", gameObject, "oncomplete", "jarufeisi3"));
	}
	private void jarufeisi3() {
		b = true;
	}
	//加热
	public void jiare() {
		// If jiare is called before the three moves finish, it does nothing.
		if (b) {
			huomiao.SetActive(true);
			tmpt = Time.realtimeSinceStartup;
			b1 = true;
			psqipao.gameObject.SetActive(true);
		}
	}
}
