/*
 * Holds public references to seven GameObjects for other components to use; Awake does nothing.
 */
using UnityEngine;

public class LightControl : MonoBehaviour {
    public GameObject right;

    public GameObject top;

    public GameObject back;

    public GameObject bottom;

    public GameObject selected;
	
	public GameObject back_;

    public GameObject left;

    private void Awake()
    {
    }
}
