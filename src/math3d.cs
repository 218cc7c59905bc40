/*
 * Static geometry helpers work on Unity vectors or on raw double components. They cover projecting
 * a point onto a plane or onto a segment's line, intersecting a line with a plane, polar angles,
 * rotation about an arbitrary axis, a 2D point-in-triangle test, and vector projection and cosine.
 * Every method is standalone and none of them reads or writes intVar1. Several methods guard
 * degenerate input with small thresholds: a parallel line yields a far-away sentinel point, a
 * zero-length segment yields its begin point, and zero vectors yield zero.
 */
using UnityEngine;
using System.Runtime.CompilerServices; 
using System; 

public static class Math3D
{
	public static int intVar1;
	
	/// <summary>
    /// 输入平面上的一个点，指定平面的法平面向量和点，求投影点。
    /// </summary>
    /// <param name="point">输入的点，三维向量。</param>
    /// <param name="vp">平面的法平面向量。</param>
    /// <param name="pp">平面上的点，三维向量。</param>
    /// <returns>返回的垂足点，三维向量。</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfPlane3D(Vector3 point, Vector3 vp, Vector3 pp)
    {
		float fA, fB, fC, fD, t;
		fA = vp.x;
		fB = vp.y;
		fC = vp.z;
		// fD fixes the plane equation A·x + B·y + C·z + D = 0 so that it passes through pp.
		fD = -fA * pp.x - fB * pp.y - fC * pp.z;
		// Dividing by the squared normal length means vp need not be unit length. For example,
		// point (0,0,5), normal (0,0,2) and pp at the origin give fD = 0 and t = 10/4 = 2.5, so
		// the foot is (0,0,5−5) = (0,0,0).
		t = (fA * point.x + fB * point.y + fC * point.z + fD) / (fA * fA + fB * fB + fC * fC);
		return new Vector3(point.x - fA * t, point.y - fB * t, point.z - fC * t);
    }
	
	/// <summary>
	/// 方法：输入平面的法平面向量和点，输入直线的方向向量和直线上的一点，求直线与平面的交点
	/// </summary>
	/// <param name="m">直线上的一个点，向量表示。</param>
	/// <param name="vl">直线的方向向量。</param>
	/// <param name="n">平面上的一个点，向量表示。</param>
	/// <param name="vp">平面的法平面向量。</param>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector3 CrossPointOfLineAndPlane(Vector3 m, Vector3 vl, Vector3 n, Vector3 vp)
	{
		float fVpVl, fVpMN, t;
		Vector3 ret;
		fVpVl = vp.x * vl.x + vp.y * vl.y + vp.z * vl.z;
		// A near-zero dot product of normal and direction means the line runs parallel to the
		// plane. The 1e20 point is a sentinel that callers can compare against.
		if (Mathf.Abs(fVpVl) < 0.0000000001) //Epsilon
		{
			//平行，返回一个极大值
			ret = new Vector3(1e20F, 1e20F, 1e20F);
		}
		else
		{
			fVpMN = (n.x - m.x) * vp.x + (n.y - m.y) * vp.y + (n.z - m.z) * vp.z;
			// t solves vp·(m + t·vl − n) = 0, which places m + t·vl on the plane.
			t = fVpMN / fVpVl;
			ret.x = m.x + vl.x * t;
			ret.y = m.y + vl.y * t;
			ret.z = m.z + vl.z * t;
		}
		return ret;
	}

    
    /// <summary>
    /// 计算垂足点。IsIn表示是否计算投影的垂足点在线段内部。
    /// </summary>
    /// <param name="point">线段外一点。</param>
    /// <param name="begin">线段开始端点。</param>
    /// <param name="end">线段结束端点。</param>
    /// <param name="IsIn">投影点是否在线段内。</param>
    /// <returns>垂足在线段内或线段延长线上的垂足。</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetFootOfLine3D(Vector3 point, Vector3 begin, Vector3 end, bool IsIn)
    {
		Vector3 ret = Vector3.zero;
		float dx,dy,dz,k,len2,dist,d1,d2;
		
		// The direction is begin − end, so k measures along that vector from begin; the foot still
		// lies on the same infinite line.
		dx = begin.x - end.x;
		dy = begin.y - end.y;
		dz = begin.z - end.z;
		len2 = dx * dx + dy * dy + dz * dz;

		// A zero-length segment defines no line, so begin is returned whatever the value of IsIn.
		if(Mathf.Abs(dx) < 0.000001 && Mathf.Abs(dy) < 0.000001 && Mathf.Abs(dz) < 0.000001) //Epsilon
		{
			return begin;
		}
		else
		{
			// k = (point − begin)·(begin − end) / |begin − end|². For example, begin (0,0,0), end
			// (2,0,0) and point (1,1,0) give len2 = 4 and k = −2/4 = −0.5, so the foot is (1,0,0).
			k = (point.x - begin.x) * (begin.x - end.x) + (point.y - begin.y) * (begin.y - end.y) + (point.z - begin.z) * (begin.z - end.z);
			k /= len2;
			ret.x = begin.x + k * dx;
			ret.y = begin.y + k * dy;
			ret.z = begin.z + k * dz;
			if (IsIn)
			{
				// For a foot on the segment, d1 + d2 equals dist, and any excess beyond a relative
				// tolerance means it lies outside. For example, point (3,1,0) has its foot at
				// (3,0,0), so d1 = 3, d2 = 1 and the excess is 2, and end is returned.
				dist = Vector3.Distance(begin, end);
				d1 = Vector3.Distance(ret, begin);
				d2 = Vector3.Distance(ret, end);
				//垂足在线段外，返回较近的端点
				if (d1 + d2 - dist > dist * 0.000001)
				{
					if (d1 < d2)
					{
						return begin;
					}
					return end;
				}
			}
			return ret;
		}
    }
    /// <summary>
    /// 方法：平面上的一个点对应的极角
    /// </summary>
    /// <param name="x">点的x坐标。</param>
    /// <param name="y">点的y坐标。</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float XYToRad(float x, float y)
    {
		float rad;
		// Near-zero x is handled apart from the rest so that y/x is never divided. Points on the
		// ±y axis get π/2 or 3π/2.
		if(Mathf.Abs(x) < 0.000001) //Epsilon
		{
			if(Mathf.Abs(y) < 0.000001) //Epsilon
			{
				//原点，极角不存在，置为0
				rad = 0;
			}
			else if(y > 0)
				rad = 0.5f * (float)System.Math.PI;
			else
				rad = 1.5f * (float)System.Math.PI;
		}
		else
		{
			rad = (float)Mathf.Atan(y / x); // -pi / 2 -- pi / 2 
			// Atan only spans −π/2 to π/2, so left-half points are shifted by π. For example,
			// (−1,−1) gives π/4 + π = 5π/4.
			if(x < 0)
				rad += (float)System.Math.PI; // PI / 2 -- 3PI / 2
			if(rad < 0)
				rad += 2 * (float)System.Math.PI; // 0 -- 2PI
		}
		return rad;
    }

    /// <summary>
    /// 点point绕过center、方向为axis的轴旋转angle度后的位置。
    /// </summary>
    public static Vector3 VectorRotateRound(Vector3 point, Vector3 center, Vector3 axis, float angle)
    {
        // Quaternion.AngleAxis takes degrees. The point is moved so that center is the origin,
        // rotated, and moved back.
        return Quaternion.AngleAxis(angle, axis) * (point - center) + center;
    }

    /// <summary>
    /// 点p是否在三角形abc内（含边上）。
    /// </summary>
    public static bool IsInTriangle2D(Vector2 p, Vector2 a, Vector2 b, Vector2 c)
    {
        // Each d is a 2D cross product telling which side of one edge p lies on. Mixed signs mean
        // outside, while zeros count as on an edge, so either winding order works.
        float d1 = (p.x - b.x) * (a.y - b.y) - (a.x - b.x) * (p.y - b.y);
        float d2 = (p.x - c.x) * (b.y - c.y) - (b.x - c.x) * (p.y - c.y);
        float d3 = (p.x - a.x) * (c.y - a.y) - (c.x - a.x) * (p.y - a.y);
        bool hasNeg = d1 < 0 || d2 < 0 || d3 < 0, hasPos = d1 > 0 || d2 > 0 || d3 > 0;
        return !(hasNeg && hasPos);
    }

    /// <summary>
    /// 向量A在向量B上的投影向量。B为零向量时投影为零。
    /// </summary>
    public static void ProjectionAinB(out double x, out double y, out double z, double ax, double ay, double az, double bx, double by, double bz)
    {
        double bb = bx * bx + by * by + bz * bz;
        // k = A·B / |B|², and a squared length under 1e-12 is treated as a zero vector.
        double k = bb < 1e-12 ? 0 : (ax * bx + ay * by + az * bz) / bb;
        x = k * bx; y = k * by; z = k * bz;
    }

    /// <summary>
    /// 向量A与向量B夹角的余弦。任一为零向量时为0。
    /// </summary>
    public static double CosWithProjectionAB(double ax, double ay, double az, double bx, double by, double bz)
    {
        // A single square root of the product of squared lengths gives |A|·|B|.
        double l = System.Math.Sqrt((ax * ax + ay * ay + az * az) * (bx * bx + by * by + bz * bz));
        return l < 1e-12 ? 0 : (ax * bx + ay * by + az * bz) / l;
    }

    /// <summary>
    /// 点(x, y)的极角（弧度，0到2π），XYToRad的双精度版本。
    /// </summary>
    public static double XYToRad_double(double x, double y)
    {
        // This mirrors the XYToRad branches in double precision, with the same 0.000001 threshold.
        if (System.Math.Abs(x) < 0.000001)
        {
            if (System.Math.Abs(y) < 0.000001)
                return 0;
            return y > 0 ? 0.5 * System.Math.PI : 1.5 * System.Math.PI;
        }
        double rad = System.Math.Atan(y / x);
        if (x < 0)
            rad += System.Math.PI;
        if (rad < 0)
            rad += 2 * System.Math.PI;
        return rad;
    }
}
