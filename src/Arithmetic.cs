/*
 * Builds a flat spring outline as x,y pairs, one per 5 degrees over count turns, stretched along
 * length; negative input yields empty arrays.
 */
using UnityEngine;

public static class Arithmetic
{
	public static float[,] Generate2DSpring(float length, float radius, int count)
	{
		if(length < 0 || radius < 0 || count < 0)
		{
			return new float[0, 0];
		}
		// 72 steps per turn; point 0 sits at 180 degrees, so h = radius / 2 and it lands at x =
		// radius / 2, y = 0.
		int total = count * 360 / 5;
		float[,] points = new float[total + 1, 2];
		for(int i = 0; i <= total; i++)
		{
			float val = (i * 5 + 180) * Mathf.PI / 180;
			float cosVal = Mathf.Cos(val);
			float sinVal = Mathf.Sin(val);
			float h = radius / Mathf.Sqrt(2 + 2 * cosVal * cosVal);
			points[i, 0] = length * i / total + radius + h * cosVal;
			sinVal = h * sinVal;
			points[i, 1] = sinVal;
		}
		return points;
	}
	public static float[,,] Generate3DSpring(float length, float radius, int count)
	{
		if(count < 0 || length < 0 || radius < 0)
		{
			return new float[0, 0, 0];
		}
		return null;
	}
}
