/*
 * Sets the yaw of cizheng each frame from this object's X-Z position. Inside the box spanned by
 * dotmin and dotmax, the yaw is fixed at -90 degrees. Outside it, the code fits a circle through
 * dot1, dot2 and this object, then points cizheng along the radius from the centre to this object.
 */
using UnityEngine;

public class tixingcitidecichangfenbu : MonoBehaviour
{
	public Transform cizheng;

	public Transform dot1;

	public Transform dot2;

	public Transform dotmin;

	public Transform dotmax;

	private float x1;

	private float y1;

	private float x3;

	private float y3;

	private float a;

	private float b;

	private float c;

	private float d;

	private float e;

	private float f;

	private float k1;

	private float k2;

	private float x;

	private float y;

	private float x2;

	private float y2;

	private void Start()
	{
	}

	private void Update()
	{
		if (iszhongxing())
		{
			cizheng.rotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
		}
		else
		{
			qiuyuanxing();
		}
	}

	private bool iszhongxing()
	{
		Vector3 position = base.transform.position;
		// This test expects dotmin to have the smaller x but the larger z.
		return position.x >= dotmin.position.x
			&& position.x <= dotmax.position.x
			&& position.z >= dotmax.position.z
			&& position.z <= dotmin.position.z;
	}

	private void qiuyuanxing()
	{
		x1 = dot1.position.x;
		y1 = dot1.position.z;
		x2 = dot2.position.x;
		y2 = dot2.position.z;
		x3 = base.transform.position.x;
		y3 = base.transform.position.z;
		k1 = 0f;
		k2 = 0f;
		if (y1 == y2 && y2 == y3)
		{
			return;
		}
		if (y1 != y2)
		{
			k1 = (x2 - x1) / (y2 - y1);
		}
		if (y2 != y3)
		{
			k2 = (x3 - x2) / (y3 - y2);
		}
		// k1 and k2 are dx/dz slopes, and equal slopes count as collinear, so no circle exists and
		// the rotation stays unchanged.
		if (k1 == k2)
		{
			return;
		}
		a = 2f * (x2 - x1);
		b = 2f * (y2 - y1);
		c = x2 * x2 + y2 * y2 - x1 * x1 - y1 * y1;
		d = 2f * (x3 - x2);
		e = 2f * (y3 - y2);
		f = x3 * x3 + y3 * y3 - x2 * x2 - y2 * y2;
		// Cramer's rule solves the two perpendicular-bisector equations a·x+b·y=c and d·x+e·y=f
		// for the centre.
		x = (b * f - e * c) / (b * d - e * a);
		y = (d * c - a * f) / (b * d - e * a);
		Vector2 vector = new Vector2(x3, y3) - new Vector2(x, y);
		if (x3 >= dot1.position.x)
		{
			// 57.29578 converts radians to degrees.
			cizheng.rotation = Quaternion.Euler(new Vector3(0f, 57.29578f * Mathf.Atan2(vector.x, vector.y) + 180f, 0f));
		}
		else
		{
			cizheng.rotation = Quaternion.Euler(new Vector3(0f, 57.29578f * Mathf.Atan2(vector.x, vector.y), 0f));
		}
	}
}
