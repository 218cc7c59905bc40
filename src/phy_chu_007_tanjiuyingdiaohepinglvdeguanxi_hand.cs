/*
 * Holds a private hand controller field; Start and Update are empty.
 */
using UnityEngine;

public class phy_chu_007_tanjiuyingdiaohepinglvdeguanxi_hand : MonoBehaviour
{
	private HandPhysicsController _handController;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
