/*
 * Traces a light ray through transparent media, mirrors and ideal lenses, drawing one scaled laser
 * segment per leg. ZheSheLine starts from the ray and hit already found. At each surface it picks
 * reflection, lens bending or Snell refraction, then records the leg for candle rays and places
 * the next segment. It then finds the next hit: inside a medium by casting back against that
 * collider alone, outside by a physics raycast. JieZhi tells inside from outside, which sets the
 * normal's sign and the index ratio.
 */
using UnityEngine;

// _GuangXian_S 的光路：RayDetection 击中玻璃、透镜或镜面之后，由这里画出折射、反射后的各段激光
public partial class _GuangXian_S
{
    /// <summary>
    /// 光正在其中传播的介质（玻璃等）的碰撞体，在空气中为 null
    /// </summary>
    private Collider JieZhi;

    /// <summary>
    /// 折射光路：光在 ZheSheLv_S 物体的表面按斯涅尔定律 n1·sin(i) = n2·sin(r) 折射，
    /// 在物体内部用反向射线找出射点，大于临界角时全反射；
    /// 理想透镜（带 JiaoDianSphere_0 的物体）把光折向焦平面上的点。
    /// </summary>
    public void ZheSheLine(Vector3 StarPos)
    {
        EndStarPos = StarPos;
        JieZhi = null;
        HitPointList.Clear();
        // Every further surface found raises nReflections, so the loop runs once per hit. The cap
        // of 200 bounds repeated internal reflection.
        nReflections = 1;
        // 每击中一个面多走一次，光线射出或打到不透光的物体时停止
        for (int I = 0; I < nReflections && I < 200; I++)
        {
            // Each pass reads the hit and ray left by the previous pass, so on entry they must
            // already describe the first surface.
            Hit_Point = hit.point;
            HitPointList.Add(Hit_Point);
            inDirection = ray.direction.normalized;
            Hit_name = hit.collider.name;
            // 截短上一段激光，让它停在击中点
            length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, Hit_Point);
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

            // Mirrors and lenses are handled only when arriving from outside; inside a medium
            // every surface is treated as an exit.
            if (JieZhi == null && IsFanShe(Hit_name))
            {
                FSIndirection = Vector3.Reflect(inDirection, hit.normal);
            }
            else if (JieZhi == null && (JiaoDianSphere = Lab3D.GetChildGameObjectStartsWith(hit.collider.transform.parent.gameObject, "JiaoDianSphere_0")) != null)
            {
                FSIndirection = TouJing(hit.collider.transform.parent.gameObject);
            }
            else
            {
                // 入射时法线取击中面的法线，出射时反向射线的法线朝外，取它的反方向
                float nHuanJing = N_Pie > 0 ? N_Pie : 1f;
                if (JieZhi == null)
                {
                    N = ZheSheLv(hit.collider);
                    FaXian = hit.normal;
                    FSIndirection = ZheShe(inDirection, FaXian, nHuanJing / N);
                    // On total reflection JieZhi is left as it was, so an entering ray stays
                    // outside and an exiting ray stays inside.
                    if (!IsQuanFanShe) JieZhi = hit.collider;
                }
                else
                {
                    FaXian = -hit.normal;
                    FSIndirection = ZheShe(inDirection, FaXian, N / nHuanJing);
                    if (!IsQuanFanShe) JieZhi = null;
                }
                Angle_R = Vector3.Angle(-inDirection, FaXian);
                Angle_Z = IsQuanFanShe ? Angle_R : Vector3.Angle(FSIndirection, -FaXian);
            }

            // 蜡烛的光线（S_1）记下这次折射、反射的位置和方向，用来求像
            if (LaZhu_Bool)
            {
                LaZhu_HitName[JiGuangNumber] = Hit_name;
                LaZhu_LinePoint[JiGuangNumber] = Hit_Point;
                LaZhu_LineXiangLiang[JiGuangNumber] = FSIndirection;
            }

            // 从击中点发出下一段激光
            JiGuangNumber++;
            if (JiGuangClone[JiGuangNumber] == null)
            {
                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Model/CACode/JiGuang")) as GameObject;
                JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_" + JiGuangNumber;
                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
            JiGuangClone[JiGuangNumber].transform.rotation = Quaternion.LookRotation(FSIndirection);
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

            if (JieZhi != null)
            {
                // 在介质内部：从远处沿反方向射回来，击中的就是出射点
                FanXiangRay = new Ray(Hit_Point + FSIndirection * FanXiangLength, -FSIndirection);
                ray = new Ray(Hit_Point, FSIndirection);
                if (!JieZhi.Raycast(FanXiangRay, out hit, FanXiangLength))
                    break;
                nReflections++;
            }
            else
            {
                ray = new Ray(Hit_Point + FSIndirection * 0.0001f, FSIndirection);
                if (!Physics.Raycast(ray, out hit, 1000, Mask))
                    break;
                // Only named transparent or mirror colliders keep the trace going. Anything else
                // only shortens the segment, and the loop ends because nReflections is not raised.
                if (IsZheShe(hit.collider.name) || IsFanShe(hit.collider.name))
                {
                    nReflections++;
                }
                else
                {
                    // 不透光的物体：激光停在它的表面
                    length = Vector3.Distance(Hit_Point, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                }
            }
        }
    }

    /// <summary>
    /// 反射光路：镜面按反射定律（反射角等于入射角）反射，之后的光路与折射相同
    /// </summary>
    public void FanSheLine()
    {
        ZheSheLine(gameObject.transform.position);
    }

    /// <summary>
    /// 斯涅尔定律的矢量形式，eta = n1 / n2；sin(r) 大于 1 时全反射
    /// </summary>
    Vector3 ZheShe(Vector3 d, Vector3 faXian, float eta)
    {
        // k is 1 − eta²·sin²i. Glass to air at 45° gives eta = 1.5, sin²i = 0.5 and k = 1 −
        // 2.25·0.5 = −0.125, which is below 0, so the light is totally reflected. At normal
        // incidence, cosI = 1 and k = 1, so d passes unchanged.
        float cosI = -Vector3.Dot(faXian, d);
        float k = 1f - eta * eta * (1f - cosI * cosI);
        IsQuanFanShe = k < 0f;
        if (IsQuanFanShe) return Vector3.Reflect(d, faXian);
        return (eta * d + (eta * cosI - Mathf.Sqrt(k)) * faXian).normalized;
    }

    /// <summary>
    /// 理想透镜：过光心作与入射光平行的副光轴，与焦平面交于一点；凸透镜的出射光过这一点，
    /// 凹透镜的出射光的反向延长线过另一侧的那一点
    /// </summary>
    Vector3 TouJing(GameObject touJing)
    {
        Vector3 guangXin = touJing.transform.position;
        float f = Vector3.Distance(JiaoDianSphere.transform.position, guangXin);
        Vector3 zhuZhou = touJing.transform.right;
        float cos = Vector3.Dot(inDirection, zhuZhou);
        // 沿镜面射到透镜边缘的光不穿过镜面，不偏折
        if (Mathf.Abs(cos) < 0.0001f) return inDirection;
        // Going f/|cos| along the incoming direction from the centre reaches the focal plane. With
        // f = 10 and a ray at 60° to the axis, cos is 0.5, so p lies 20 units from the centre.
        Vector3 p = guangXin + inDirection * (f / Mathf.Abs(cos));
        if (touJing.name.StartsWith("AoTouJing"))
            return (Hit_Point - (guangXin - inDirection * (f / Mathf.Abs(cos)))).normalized;
        return (p - Hit_Point).normalized;
    }

    /// <summary>
    /// 介质的折射率；复色光按波长（纳米）用柯西公式修正，589.3 nm 时就是 ZheSheLv_S 的 N
    /// </summary>
    float ZheSheLv(Collider c)
    {
        float n = c.transform.parent.GetComponent<ZheSheLv_S>().N;
        if (IsFuSe)
            n += 0.0042f * (1e6f / (BoChang * BoChang) - 1e6f / (589.3f * 589.3f));
        return n;
    }

    static bool IsZheShe(string name)
    {
        // These exact names, plus any name starting with Car, count as transparent.
        return name == "BoLi" || name == "YuanDian" || name == "ChuanTou" || name == "Plane" || name == "ChangFang" || name == "ZhongHuo" || name == "LiuTi" || name == "Cube" || name == "TouMingZhiJie0" || name.StartsWith("Car");
    }

    static bool IsFanShe(string name)
    {
        return name == "QuanFanShe" || name == "MengBan" || name == "DuoMianTi";
    }
}
