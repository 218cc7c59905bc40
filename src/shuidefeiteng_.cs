/*
 * Raises three particle emission rates while huomiao is active and lowers them otherwise. A level
 * that changes by 4 per second, held between 0 and 20, drives all three.
 */
using UnityEngine;

public class shuidefeiteng_ : MonoBehaviour {

	// Use this for initialization
	public ParticleSystem qipao;
	public ParticleSystem shuiqininjie;
	public ParticleSystem shuidi;
	public GameObject huomiao;
	float count;
	void Start () 
	{
		qipao.emissionRate=0;
		shuiqininjie.emissionRate=0;
		shuidi.emissionRate=0;

	}
	
	// Update is called once per frame
	void Update () {
		if (huomiao.activeSelf)
		{
			count+=Time.deltaTime*4;
		}
		else{
			count-=Time.deltaTime*4;
		}
		if (count>20)
		{
			count=20;
		}
		if (count<0)
		{
			count=0;
		}
		// At level 20 the rates are 36, 100 and 20 per second, and going from 0 to 20 takes 5
		// seconds.
		qipao.emissionRate=count*1.8f;
		shuiqininjie.emissionRate=count*5;
		shuidi.emissionRate=count;
	}
}
