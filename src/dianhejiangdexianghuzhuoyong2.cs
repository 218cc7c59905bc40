/*
 * Reacts to rods touching this trigger. The first contact from either glass rod, when that rod's b
 * flag is true and boli is inactive, activates boli, hides the rod and shows the charge symbol if
 * the scene-wide IsShow toggle is on. Later contacts from a glass rod swing the hook gouzi one
 * way. The rubber rod swings it the opposite way, and only once boli is active. Any collider
 * leaving returns the hook to rest, and buttonclick reloads the scene.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 电荷-将电荷相互转移
/// </summary>
public class dianhejiangdexianghuzhuoyong2 : MonoBehaviour {

	public Transform gouzi;

	public Transform boli; //保利
	public dianhejiangdexianghuzhuoyong1 blbang1; //保利棒1
	public dianhejiangdexianghuzhuoyong1 blbang2; // 保利棒2
	public dianhejiangdexianghuzhuoyong1 xjbang; // 橡胶棒

	public float flg; // 控制吸带正电还是负电,1:带正电，-1：带负电

	public GameObject gmeDianhe; // 电荷符号

	void Start()
	{
		Vector3 pos1 = blbang1.transform.position;
		Vector3 pos2 = blbang2.transform.position;
		Vector3 pos3 = xjbang.transform.position;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.transform == blbang1.transform && blbang1.b == true)
		{
			// The return keeps the hook from also rotating on this same first contact.
			if (!boli.gameObject.activeSelf)
			{
				boli.gameObject.SetActive(true);
				other.gameObject.SetActive(false);
				gmeDianhe.SetActive(phy_chu_037_S.instance.IsShow);
				return;
			}
			// With flg = 1 the target is (270, 20, 0) for glass rods and (270, -20, 0) for the
			// rubber rod; flg = -1 swaps the two directions.
			iTween.RotateTo (gouzi.gameObject, new Vector3 (270, 20 * flg, 0), 3f);
		}

		if (other.transform == blbang2.transform && blbang2.b == true)
		{
			if (!boli.gameObject.activeSelf)
			{
				boli.gameObject.SetActive(true);
				other.gameObject.SetActive(false);
				gmeDianhe.SetActive(phy_chu_037_S.instance.IsShow);
				return;
			}
			iTween.RotateTo (gouzi.gameObject, new Vector3 (270, 20 * flg, 0), 3f);
		}

		if (other.transform == xjbang.transform && xjbang.b == true)
		{
			if (boli.gameObject.activeSelf)
			{
				iTween.RotateTo (gouzi.gameObject, new Vector3 (270, -20 * flg, 0), 3f);
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Runs for any collider leaving, whichever rod it is, and settles in 1 second against the
		// 3-second swing.
		iTween.RotateTo (gouzi.gameObject, new Vector3 (270, 0, 0), 1f);
	}

    public void buttonclick()
    {
		// 重置
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
