/*
 * When an object named "smallgouzi" enters this trigger, the script records which piece was hooked
 * on the phy_chu_112 component found in Start. It does this through one flag per piece, Y limits
 * and recordGme, and then passes on this piece's force. Stay and exit events with "stayGme" turn
 * isAddFouce on or off. The object "phy_chu" must exist when Start runs.
 */
using UnityEngine;

public class MeasureGmeCtrl : MonoBehaviour {

	public GameObject GmeInGouZi;
	public float force;
	public BoxCollider currCollider;
	phy_chu_112 scripts;
	void Start () {
		scripts = GameObject.Find("phy_chu").GetComponent<phy_chu_112>();
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.name!="smallgouzi")
		{
			return;
		}
		// If any of the three flags is already set, a piece is attached, so later entries are
		// ignored.
		if (scripts.isMetal)
		{
			return;
		}
		if (scripts.isXiaoTong)
		{
			return;
		}
		if (scripts.isCu)
		{
			return;
		}
		// An object on layer 8 is moved back to layer 0, and ShowLine.UseObj is cleared.
		if (base.gameObject.layer==8)
		{
			base.gameObject.layer = 0;
			ShowLine.UseObj = null;
		}
		Lab3D.UpdatePlayerAndPlayerControl();

		if (base.transform.name=="gmeShuang")
		{
			scripts.isMetal = true;
			scripts.recordGme = 1f;
			scripts.tcMinDownY = 0.216f;
			scripts.tcMinUpY = 0.363f;
			scripts.tcTHCLj.Refresh();
			// If gmeTHCLJ is within 0.059 in x of gmeYiShuiBei and not above tcMinUpY, it is
			// lifted to tcMinUpY with z set to 0. The minimum Y is raised only beyond 0.03, so an
			// offset of 0.04 lifts it and raises the limit, while 0.02 only lifts it.
			if (Mathf.Abs(phy_chu_112.instance.gmeTHCLJ.transform.position.x-phy_chu_112.instance.gmeYiShuiBei.transform.position.x)<=0.059
				&& phy_chu_112.instance.gmeTHCLJ.transform.position.y<=scripts.tcMinUpY)
			{
				phy_chu_112.instance.gmeTHCLJ.transform.position = new Vector3 (phy_chu_112.instance.gmeTHCLJ.transform.position.x, scripts.tcMinUpY,0);
				if (Mathf.Abs(phy_chu_112.instance.gmeTHCLJ.transform.position.x-phy_chu_112.instance.gmeYiShuiBei.transform.position.x)>0.03)
				{
					phy_chu_112.instance.tcTHCLj.min=new Vector3 (phy_chu_112.instance.tcTHCLj.min.x,scripts.tcMinUpY,0);
				}
				phy_chu_112.instance.tcTHCLj.Refresh();
			}
		}
		// This piece changes only the lower limit and keeps the current recordGme and tcMinUpY.
		if (base.transform.name=="smallgouzil")
		{
			scripts.isXiaoTong = true;
			scripts.tcMinDownY = 0.285f;
			scripts.tcTHCLj.Refresh();
		}
		if (base.transform.name=="gouzil")
		{
			scripts.isCu = true;
			scripts.recordGme = 2f;
			scripts.tcMinDownY = 0.23f;
			scripts.tcMinUpY = 0.376f;
			scripts.tcTHCLj.Refresh();
			if (Mathf.Abs(phy_chu_112.instance.gmeTHCLJ.transform.position.x-phy_chu_112.instance.gmeYiShuiBei.transform.position.x)<=0.059
				&& phy_chu_112.instance.gmeTHCLJ.transform.position.y<=scripts.tcMinUpY)
			{
				phy_chu_112.instance.gmeTHCLJ.transform.position = new Vector3 (phy_chu_112.instance.gmeTHCLJ.transform.position.x, scripts.tcMinUpY,0);
				if (Mathf.Abs(phy_chu_112.instance.gmeTHCLJ.transform.position.x-phy_chu_112.instance.gmeYiShuiBei.transform.position.x)>0.03)
				{
					phy_chu_112.instance.tcTHCLj.min=new Vector3 (phy_chu_112.instance.tcTHCLj.min.x,scripts.tcMinUpY,0);
				}
				phy_chu_112.instance.tcTHCLj.Refresh();
			}
		}

		currCollider.isTrigger = true;
		scripts.force = force;
	}

	public void OnTriggerStay(Collider other)
	{
		// This piece never sets isAddFouce.
		if (base.transform.name=="smallgouzil")
		{
			return;
		}
		if (other.name=="stayGme")
		{
			scripts.isAddFouce = true;
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if (other.name!="stayGme")
		{
			return;
		}
		// Exits from a parentless "stayGme" are ignored, and "gmeTouBian" never clears the force.
		if (other.transform.parent==null)
		{
			return;
		}
		if (base.transform.name=="gmeTouBian")
		{
			return;
		}
		scripts.isAddFouce = false;
		scripts.upForce = 0;
	}
}
