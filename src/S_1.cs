/*
 * Finds the images of a light point from its rays. Awake gathers the child rays and their control
 * rods and makes each ray record the surfaces it hits. Update aims each ray at its rod, optionally
 * moving the first two rods onto a bound plane. LateUpdate intersects the recorded legs of the
 * first two rays surface by surface and places an image object for each. Images no longer found
 * are destroyed.
 */
using UnityEngine;

/// <summary>
/// 蜡烛上的发光点（_LaZhu_S 的 S_1、S_2，光具座的 S_1、S_2 都用它）：子物体上的光线（_GuangXian_S）
/// 从这里射向各自的控制杆 S1_Cub_0、S1_Cub_1；前两条光线经第 i 个面折射、反射后所在的两条直线
/// （或它们的反向延长线）的交点就是这一点的第 i 个像，放在 S1_[i]，其后为 null
/// </summary>
public class S_1 : MonoBehaviour
{
	public GameObject[] S1_ = new GameObject[250];    //像点
	public GameObject BangDingObj;                     //绑定的对象
	public GameObject BangDingPos;                     //绑定对象上的 Plane
	//控制杆 0、1 是否放到绑定对象上（S_1 上用 S1_，S_2 上用 S2_）
	public bool S1_Cub_1, S1_Cub_2, S2_Cub_1, S2_Cub_2;

	GameObject[] GuangXian;                            //光线
	GameObject[] Cub;                                  //控制杆
	int GuangXianShuLiang;                             //光线数量

	void Awake()
	{
		_GuangXian_S[] guangXian = GetComponentsInChildren<_GuangXian_S>(true);
		GuangXian = new GameObject[guangXian.Length];
		Cub = new GameObject[guangXian.Length];
		for (int i = 0; i < guangXian.Length; i++)
		{
			GuangXian[i] = guangXian[i].gameObject;
			// Rod i is looked up by the name prefix "S1_Cub_" plus i, so rods pair with rays by
			// order.
			Cub[i] = Lab3D.GetChildGameObjectStartsWith(gameObject, "S1_Cub_" + i);
			//光线记下每次折射、反射的位置和方向；YCXInt 为 -1 时检测后不清掉
			guangXian[i].LaZhu_Bool = true;
			guangXian[i].LaZhu_HitName = new string[S1_.Length];
			guangXian[i].LaZhu_LinePoint = new Vector3[S1_.Length];
			guangXian[i].LaZhu_LineXiangLiang = new Vector3[S1_.Length];
			guangXian[i].YCXInt = -1;
		}
		GuangXianShuLiang = GuangXian.Length;
	}

	/// <summary>
	/// 设置光线数量：只显示前 Num 条光线和它们的控制杆
	/// </summary>
	public void SetGuangXianShuLiang(int Num)
	{
		for (int i = 0; i < GuangXian.Length; i++)
		{
			GuangXian[i].SetActive(i < Num);
			Cub[i].SetActive(i < Num);
		}
		GuangXianShuLiang = Num;
	}

	void Update()
	{
		if (BangDingPos != null)
		{
			if (S1_Cub_1 || S2_Cub_1) Cub[0].transform.position = BangDingPos.transform.position;
			if (S1_Cub_2 || S2_Cub_2) Cub[1].transform.position = BangDingPos.transform.position;
		}
		for (int i = 0; i < GuangXian.Length; i++)
		{
			GuangXian[i].transform.LookAt(Cub[i].transform);
		}
	}

	void LateUpdate()
	{
		int n = 0;
		// With fewer than two rays shown there is no pair, so n stays 0 and every image is
		// cleared.
		if (GuangXianShuLiang >= 2)
		{
			_GuangXian_S a = GuangXian[0].GetComponent<_GuangXian_S>();
			_GuangXian_S b = GuangXian[1].GetComponent<_GuangXian_S>();
			//两条光线经过同一个面之后所在直线最近处的中点；平行时不成像
			while (n < S1_.Length - 1 && !string.IsNullOrEmpty(a.LaZhu_HitName[n]) && a.LaZhu_HitName[n] == b.LaZhu_HitName[n])
			{
				// This finds the closest points of two lines, assuming unit directions, so den is
				// 1 − cos²θ. With perpendicular directions c = 0 and den = 1, so p1 moves −d along
				// d1, p2 moves e along d2, and each lands at the foot of the common perpendicular.
				Vector3 d1 = a.LaZhu_LineXiangLiang[n], d2 = b.LaZhu_LineXiangLiang[n];
				Vector3 w = a.LaZhu_LinePoint[n] - b.LaZhu_LinePoint[n];
				float c = Vector3.Dot(d1, d2), d = Vector3.Dot(d1, w), e = Vector3.Dot(d2, w);
				float den = 1 - c * c;
				if (den < 0.000001f)
					break;
				Vector3 p1 = a.LaZhu_LinePoint[n] + d1 * ((c * e - d) / den);
				Vector3 p2 = b.LaZhu_LinePoint[n] + d2 * ((e - c * d) / den);
				// An image object is created once and reused while that image persists, as a child
				// of this point.
				if (S1_[n] == null)
				{
					S1_[n] = new GameObject(gameObject.name + "_Xiang" + n);
					S1_[n].transform.SetParent(transform);
				}
				S1_[n].transform.position = (p1 + p2) / 2;
				n++;
			}
		}
		// Destroys the slots from n onward, so images past the last matching surface vanish.
		QingChu(n);
	}

	//光线关掉时没有像
	void OnDisable()
	{
		QingChu(0);
	}

	void QingChu(int n)
	{
		for (int i = n; i < S1_.Length; i++)
		{
			if (S1_[i] != null)
			{
				Destroy(S1_[i]);
				S1_[i] = null;
			}
		}
	}
}
