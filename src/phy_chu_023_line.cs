/*
 * Stretches its object along local z to reach the first collider hit along transform.right, at ten
 * times the hit distance, or fixes the scale at 30 when nothing is hit.
 */
using UnityEngine;

public class phy_chu_023_line : MonoBehaviour
{
    private float dis;

    void Start()
	{
	}
	
	void Update()
	{
	    Ray ray = new Ray(transform.position, transform.right);
	    if (Physics.Raycast(ray, out var hitInfo))
	    {
	        dis = Vector3.Distance(transform.position, hitInfo.point);
	        transform.localScale = new Vector3(1f, 1f, 10f * dis);
	    }
	    else
	    {
	        transform.localScale = new Vector3(1f, 1f, 30f);
	    }
    }
}
