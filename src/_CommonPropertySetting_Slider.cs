using UnityEngine;

public class _CommonPropertySetting_Slider : MonoBehaviour {
	public GameObject gmeParentCPS;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only flags the parent panel for refresh; without a parent set, nothing happens.
    /// </summary>
    public void OnSliderChanged()
    {
        if (gmeParentCPS != null)
            gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
    }
}
