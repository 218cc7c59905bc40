using UnityEngine;
public class shengmeqingkuangxiacikeyishengdian_dot : MonoBehaviour
{
	public Transform dot1, dot2;

    // Use this for initialization
    void Start()
    {
		
	}

	// Update is called once per frame
	void Update()
	{
		// Both dots are pinned to this object's position every frame.
		dot1.position = transform.position;
		dot2.position = transform.position;
	}          
}
