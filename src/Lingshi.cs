using UnityEngine;

/// <summary>
/// Has no effect at run time, because Start and Update are empty.
/// </summary>
public class Lingshi : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
