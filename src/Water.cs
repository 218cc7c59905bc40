using UnityEngine;
using UnityEngine.UI;
using HighlightingSystem;

public class Water:MonoBehaviour{

		public GameObject Shui;		//Shui是水的三维图体

		public float R_Y;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void LateUpdate()
    {
    }

    public void WaterActive()
	{
		// Each call flips the current state, so two calls restore it.
		Shui.SetActive(!Shui.activeSelf);				//水的激活和非激活

    }
}
