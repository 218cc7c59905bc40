/*
 * Traces seven colored rays from each of two origins, Ray_L and Ray_R, through surfaces whose
 * parent is named HitParentName, bending each color by its own angle, and draws the space between
 * neighbouring colors as meshes. LateUpdate rebuilds all fourteen rays from the origins every
 * frame, then TraceLeftRays and TraceRightRays cast each color up to three times, storing an entry
 * point, a second-surface point and a landing point per color and side. The Rain flags and mesh
 * objects are switched on and off by the left trace and by the PinXingLight-off branch, never by
 * the right trace. BuildMeshes then pairs left and right points of a color and the next color to
 * fill each visible band and end cap. Hit name, hit point, ray start and angle are shared between
 * the colors of a side, so each color's first cast must set them before its later casts read them.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
/// <summary>
/// 作用：
/// 光跑到油漆圈之后如何变化
/// 
/// 使用方法：
/// 放到Ray_R或者Ray_L下面
/// </summary>
public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    /// <summary>
    /// Object name the left trace checks when a bent ray reaches something outside HitParentName;
    /// only then is that point kept as the color's landing point. The right trace records such
    /// points without this check.
    /// </summary>
    private const string HitObjectName = "HIT_OBJECT_NAME";
    /// <summary>
    /// Parent name a hit collider must have for the hit to bend the ray. A first cast that lands
    /// under any other parent ends that color's trace for the frame.
    /// </summary>
    private const string HitParentName = "HIT_PARENT_NAME";

    // 各色光的射线、击中信息、折射方向和光带顶点
    private float angle;
    /// <summary>
    /// Last RunOptics_S.LightState seen; comparing against it makes LightChange run once per change
    /// rather than every frame. It starts false, so a true state on the first frame counts as a
    /// change.
    /// </summary>
    private bool light_;
    /// <summary>
    /// One visibility flag per color, set and cleared by the left trace and cleared by the
    /// PinXingLight-off branch; BuildMeshes rebuilds a color's band and cap only while its flag is
    /// true.
    /// </summary>
    private bool RedRain, OrangeRain, YellowRain, GreenRain, CyanRain, BlueRain, PurpleRain;
    /// <summary>
    /// Left rays, rebuilt from Ray_L each frame and then replaced in place by each bent segment as
    /// the trace moves on.
    /// </summary>
    private Ray ray_L_Red, ray_L_Orange, ray_L_Yellow, ray_L_Green, ray_L_Cyan, ray_L_Blue, ray_L_Purple;
    private RaycastHit hit_L_Red, hit_L_Orange, hit_L_Yellow, hit_L_Green, hit_L_Cyan, hit_L_Blue, hit_L_Purple;
    /// <summary>
    /// Current travel direction after bending. The first bend keeps the length of the origin-to-hit
    /// vector, and Ray normalizes its direction, so only the direction matters.
    /// </summary>
    private Vector3 inDirection_L_Red, inDirection_L_Orange, inDirection_L_Yellow, inDirection_L_Green, inDirection_L_Cyan, inDirection_L_Blue, inDirection_L_Purple;
    /// <summary>
    /// Shared by all seven left colors: the start of the next segment and the last bend point. Each
    /// color's first successful cast resets them before its later steps read them.
    /// </summary>
    private Vector3 Ray_L_star, Hit_L_Point;
    /// <summary>
    /// Name of the collider last bent at; a later step whose cast hits a collider with this same
    /// name does nothing, so one surface is not bent at twice.
    /// </summary>
    private string Hit_L_name;
    /// <summary>
    /// Left points per color: 01 where the ray first meets a bending surface, 02 where it meets the
    /// next one, 03 where the bent ray lands beyond. They persist between frames, so a step that
    /// records nothing leaves the earlier value in place.
    /// </summary>
    private Vector3 rainPoint_L_Red01, rainPoint_L_Red02, rainPoint_L_Red03;
    private Vector3 rainPoint_L_Orange01, rainPoint_L_Orange02, rainPoint_L_Orange03;
    private Vector3 rainPoint_L_Yellow01, rainPoint_L_Yellow02, rainPoint_L_Yellow03;
    private Vector3 rainPoint_L_Green01, rainPoint_L_Green02, rainPoint_L_Green03;
    private Vector3 rainPoint_L_Cyan01, rainPoint_L_Cyan02, rainPoint_L_Cyan03;
    private Vector3 rainPoint_L_Blue01, rainPoint_L_Blue02, rainPoint_L_Blue03;
    private Vector3 rainPoint_L_Purple01, rainPoint_L_Purple02, rainPoint_L_Purple03;
    /// <summary>
    /// Outer left points beyond purple, filled in BuildMeshes because purple has no next color to
    /// pair with.
    /// </summary>
    private Vector3 rainPoint_L_End01, rainPoint_L_End02, rainPoint_L_End03;
    /// <summary>
    /// Right counterparts of the left rays, traced from Ray_R by TraceRightRays with the same
    /// per-color angles.
    /// </summary>
    private Ray ray_R_Red, ray_R_Orange, ray_R_Yellow, ray_R_Green, ray_R_Cyan, ray_R_Blue, ray_R_Purple;
    private RaycastHit hit_R_Red, hit_R_Orange, hit_R_Yellow, hit_R_Green, hit_R_Cyan, hit_R_Blue, hit_R_Purple;
    private Vector3 inDirection_R_Red, inDirection_R_Orange, inDirection_R_Yellow, inDirection_R_Green, inDirection_R_Cyan, inDirection_R_Blue, inDirection_R_Purple;
    /// <summary>
    /// Shared right-side start and last bend point, used the same way as Ray_L_star and
    /// Hit_L_Point.
    /// </summary>
    private Vector3 Ray_R_star, Hit_R_Point;
    private string Hit_R_name;
    /// <summary>
    /// Right points per color; BuildMeshes pairs each with its left counterpart, so the band spans
    /// the space between the two traces.
    /// </summary>
    private Vector3 rainPoint_R_Red01, rainPoint_R_Red02, rainPoint_R_Red03;
    private Vector3 rainPoint_R_Orange01, rainPoint_R_Orange02, rainPoint_R_Orange03;
    private Vector3 rainPoint_R_Yellow01, rainPoint_R_Yellow02, rainPoint_R_Yellow03;
    private Vector3 rainPoint_R_Green01, rainPoint_R_Green02, rainPoint_R_Green03;
    private Vector3 rainPoint_R_Cyan01, rainPoint_R_Cyan02, rainPoint_R_Cyan03;
    private Vector3 rainPoint_R_Blue01, rainPoint_R_Blue02, rainPoint_R_Blue03;
    private Vector3 rainPoint_R_Purple01, rainPoint_R_Purple02, rainPoint_R_Purple03;
    /// <summary>
    /// Outer right points beyond purple, extrapolated from right purple and blue in BuildMeshes.
    /// </summary>
    private Vector3 rainPoint_R_End01, rainPoint_R_End02, rainPoint_R_End03;

    /// <summary>
    /// Unity calls LateUpdate after every Update of the frame, so Ray_L and Ray_R are read after
    /// Update code has moved them. Steps run in a fixed order: sync the light state, rebuild the
    /// rays, trace or hide, then build meshes from whatever points are now stored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        // Only a change in the shared state triggers LightChange; light_ is updated first so the
        // following frames see the state as handled.
        if (RunOptics_S.LightState != light_)
        {
            light_ = RunOptics_S.LightState;
            LightChange();
        }

        // Every color starts on the same ray from the origin. These must be rebuilt here because
        // the trace loops overwrite the fields with bent segments; without this, the next frame
        // would start from the last segment instead of from Ray_L.
        ray_L_Red = new Ray(Ray_L.position, Ray_L.forward);
        ray_L_Orange = new Ray(Ray_L.position, Ray_L.forward);
        ray_L_Yellow = new Ray(Ray_L.position, Ray_L.forward);
        ray_L_Green = new Ray(Ray_L.position, Ray_L.forward);
        ray_L_Cyan = new Ray(Ray_L.position, Ray_L.forward);
        ray_L_Blue = new Ray(Ray_L.position, Ray_L.forward);
        ray_L_Purple = new Ray(Ray_L.position, Ray_L.forward);
        // The right origin is reset the same way; Ray is a struct, so each of the seven fields
        // holds its own copy and bending one color leaves the others alone.
        ray_R_Red = new Ray(Ray_R.position, Ray_R.forward);
        ray_R_Orange = new Ray(Ray_R.position, Ray_R.forward);
        ray_R_Yellow = new Ray(Ray_R.position, Ray_R.forward);
        ray_R_Green = new Ray(Ray_R.position, Ray_R.forward);
        ray_R_Cyan = new Ray(Ray_R.position, Ray_R.forward);
        ray_R_Blue = new Ray(Ray_R.position, Ray_R.forward);
        ray_R_Purple = new Ray(Ray_R.position, Ray_R.forward);

        // Tracing runs only while PinXingLight is active in its own right, since activeSelf
        // ignores its parents. The left trace goes first; the right trace reads none of the flags
        // it sets.
        if (PinXingLight.activeSelf)
        {
            TraceLeftRays();
            TraceRightRays();
        }
        else
        {
            // With PinXingLight off every flag is cleared and both mesh objects of each color are
            // hidden, so BuildMeshes below builds nothing this frame and the stored points keep
            // their values.
            RedRain = false;
            // RedMesh receives the band and RedMesh_ the end cap in BuildMeshes; the pair is
            // always shown and hidden together, here and in the trace.
            RedMesh.SetActive(false);
            RedMesh_.SetActive(false);
            OrangeRain = false;
            OrangeMesh.SetActive(false);
            OrangeMesh_.SetActive(false);
            YellowRain = false;
            YellowMesh.SetActive(false);
            YellowMesh_.SetActive(false);
            GreenRain = false;
            GreenMesh.SetActive(false);
            GreenMesh_.SetActive(false);
            CyanRain = false;
            CyanMesh.SetActive(false);
            CyanMesh_.SetActive(false);
            BlueRain = false;
            BlueMesh.SetActive(false);
            BlueMesh_.SetActive(false);
            PurpleRain = false;
            PurpleMesh.SetActive(false);
            PurpleMesh_.SetActive(false);
        }

        // Runs every frame after the traces and rebuilds only colors whose flag is still true,
        // using points from this frame or, where a step found nothing, from earlier ones.
        BuildMeshes();
    }

    /// <summary>
    /// Traces each left color in at most three casts: step 0 from the origin, steps 1 and 2 from
    /// the last bend. Step 0 decides whether the color is shown; later steps record the second bend
    /// and the landing point, or hide the color on a miss. The seven blocks differ only in their
    /// fields and angle, and run one after another because they share angle, Hit_L_name,
    /// Hit_L_Point and Ray_L_star.
    /// </summary>
    private void TraceLeftRays()
    {
        // 红
        for (int i = 0; i < 3; i++)
        {
            // Step 0 casts the unchanged ray from Ray_L for up to 1000 units against mask.
            if (i == 0)
            {
                if (Physics.Raycast(ray_L_Red, out hit_L_Red, 1000f, mask))
                {
                    // Only a collider whose parent is named HitParentName starts a bend.
                    if (hit_L_Red.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        // Visibility is switched on at the first bend; a miss in step 1 or 2 can
                        // still switch it off again this frame.
                        RedRain = true;
                        RedMesh.SetActive(true);
                        RedMesh_.SetActive(true);
                        // toOrigin points from the hit back to Ray_L, so -toOrigin is the incoming
                        // direction scaled by the distance.
                        Vector3 toOrigin = Ray_L.position - hit_L_Red.point;
                        // Red bends by 5 degrees. The shared field keeps this value through red's
                        // steps 1 and 2, since only step 0 of each color writes it.
                        angle = 5f;
                        // RotateTowards turns the incoming direction toward the inward normal by
                        // at most the angle, and by less if it is already closer;
                        // maxMagnitudeDelta 0 keeps its length. Example: a ray 30 degrees off the
                        // normal leaves 25 degrees off it, and one 3 degrees off leaves along the
                        // normal.
                        inDirection_L_Red = Vector3.RotateTowards(-toOrigin, -hit_L_Red.normal, angle * Mathf.Deg2Rad, 0f);
                        // The next segment starts 0.0001 past the hit along the incoming ray, just
                        // beyond the surface, so the next cast does not report the same hit at
                        // distance zero.
                        Ray_L_star = ray_L_Red.GetPoint(Vector3.Distance(Ray_L.position, hit_L_Red.point) + 0.0001f);
                        // Storing the collider name and point lets step 1 ignore this surface and
                        // measure its own offset from here.
                        Hit_L_name = hit_L_Red.collider.name;
                        Hit_L_Point = hit_L_Red.point;
                        rainPoint_L_Red01 = hit_L_Red.point;
                        // Replacing the ray makes step 1 cast along the bent direction.
                        ray_L_Red = new Ray(Ray_L_star, inDirection_L_Red);
                    }
                    else
                    {
                        // A first hit under any other parent hides red and breaks out, so steps 1
                        // and 2 do not run. When step 0 hits nothing, no branch runs; step 1
                        // recasts the same unchanged ray, misses again and hides red through the
                        // final else.
                        RedRain = false;
                        RedMesh.SetActive(false);
                        RedMesh_.SetActive(false);
                        break;
                    }
                }
            }
            else if (Physics.Raycast(ray_L_Red, out hit_L_Red, 1000f, mask))
            {
                // A hit on the collider just bent at changes nothing this step; the ray stays the
                // same, so the next step repeats the same cast.
                if (Hit_L_name != hit_L_Red.collider.name)
                {
                    // A second HitParentName surface gives red its second bend.
                    if (hit_L_Red.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        // Here the direction turns toward the surface normal as returned, not
                        // negated as in step 0, again by at most the shared angle.
                        inDirection_L_Red = Vector3.RotateTowards(inDirection_L_Red, hit_L_Red.normal, angle * Mathf.Deg2Rad, 0f);
                        // The offset is measured from the previous hit point, not from this ray's
                        // own origin, which is 0.0001 from it; the new start therefore lands at or
                        // past the hit by at most 0.0002.
                        Ray_L_star = ray_L_Red.GetPoint(Vector3.Distance(Hit_L_Point, hit_L_Red.point) + 0.0001f);
                        Hit_L_name = hit_L_Red.collider.name;
                        Hit_L_Point = hit_L_Red.point;
                        // If step 2 also reaches a new HitParentName surface, this is overwritten
                        // again and the landing point keeps its earlier value.
                        rainPoint_L_Red02 = hit_L_Red.point;
                        ray_L_Red = new Ray(Ray_L_star, inDirection_L_Red);
                    }
                    else if (Physics.Raycast(ray_L_Red, out hit_L_Red, 1000f, mask))
                    {
                        // Any other surface is a possible landing point. The same ray is cast
                        // again and the point is kept only when the hit object itself is named
                        // HitObjectName; otherwise the landing point keeps its earlier value.
                        if (hit_L_Red.collider.gameObject.name == HitObjectName)
                        {
                            rainPoint_L_Red03 = hit_L_Red.point;
                        }
                    }
                    else
                    {
                        RedRain = false;
                        RedMesh.SetActive(false);
                        RedMesh_.SetActive(false);
                    }
                }
            }
            else
            {
                // A miss after the first bend means the bent ray leaves without landing, so red is
                // hidden even though step 0 switched it on.
                RedRain = false;
                RedMesh.SetActive(false);
                RedMesh_.SetActive(false);
            }
        }

        // 橙
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                // Orange runs the same three steps as red. Red's values in the shared fields are
                // overwritten here before any later orange step reads them, which is why the color
                // blocks must not be interleaved.
                if (Physics.Raycast(ray_L_Orange, out hit_L_Orange, 1000f, mask))
                {
                    if (hit_L_Orange.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        OrangeRain = true;
                        OrangeMesh.SetActive(true);
                        OrangeMesh_.SetActive(true);
                        Vector3 toOrigin = Ray_L.position - hit_L_Orange.point;
                        // Orange bends by 6 degrees, one more than red. Both start on the same
                        // ray, so their first bent directions differ by at most one degree, which
                        // separates their bands.
                        angle = 6f;
                        inDirection_L_Orange = Vector3.RotateTowards(-toOrigin, -hit_L_Orange.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Orange.GetPoint(Vector3.Distance(Ray_L.position, hit_L_Orange.point) + 0.0001f);
                        Hit_L_name = hit_L_Orange.collider.name;
                        Hit_L_Point = hit_L_Orange.point;
                        rainPoint_L_Orange01 = hit_L_Orange.point;
                        ray_L_Orange = new Ray(Ray_L_star, inDirection_L_Orange);
                    }
                    else
                    {
                        OrangeRain = false;
                        OrangeMesh.SetActive(false);
                        OrangeMesh_.SetActive(false);
                        break;
                    }
                }
            }
            else if (Physics.Raycast(ray_L_Orange, out hit_L_Orange, 1000f, mask))
            {
                // Hit_L_name now holds orange's first surface, not red's, so this check compares
                // against orange's own trace.
                if (Hit_L_name != hit_L_Orange.collider.name)
                {
                    if (hit_L_Orange.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        inDirection_L_Orange = Vector3.RotateTowards(inDirection_L_Orange, hit_L_Orange.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Orange.GetPoint(Vector3.Distance(Hit_L_Point, hit_L_Orange.point) + 0.0001f);
                        Hit_L_name = hit_L_Orange.collider.name;
                        Hit_L_Point = hit_L_Orange.point;
                        rainPoint_L_Orange02 = hit_L_Orange.point;
                        ray_L_Orange = new Ray(Ray_L_star, inDirection_L_Orange);
                    }
                    else if (Physics.Raycast(ray_L_Orange, out hit_L_Orange, 1000f, mask))
                    {
                        if (hit_L_Orange.collider.gameObject.name == HitObjectName)
                        {
                            rainPoint_L_Orange03 = hit_L_Orange.point;
                        }
                    }
                    else
                    {
                        OrangeRain = false;
                        OrangeMesh.SetActive(false);
                        OrangeMesh_.SetActive(false);
                    }
                }
            }
            else
            {
                OrangeRain = false;
                OrangeMesh.SetActive(false);
                OrangeMesh_.SetActive(false);
            }
        }

        // 黄
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_L_Yellow, out hit_L_Yellow, 1000f, mask))
                {
                    if (hit_L_Yellow.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        YellowRain = true;
                        YellowMesh.SetActive(true);
                        YellowMesh_.SetActive(true);
                        Vector3 toOrigin = Ray_L.position - hit_L_Yellow.point;
                        // Yellow bends by 7 degrees. Example: at 20 degrees of incidence, red
                        // leaves 15, orange 14 and yellow 13 degrees off the normal.
                        angle = 7f;
                        inDirection_L_Yellow = Vector3.RotateTowards(-toOrigin, -hit_L_Yellow.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Yellow.GetPoint(Vector3.Distance(Ray_L.position, hit_L_Yellow.point) + 0.0001f);
                        Hit_L_name = hit_L_Yellow.collider.name;
                        Hit_L_Point = hit_L_Yellow.point;
                        rainPoint_L_Yellow01 = hit_L_Yellow.point;
                        ray_L_Yellow = new Ray(Ray_L_star, inDirection_L_Yellow);
                    }
                    else
                    {
                        YellowRain = false;
                        YellowMesh.SetActive(false);
                        YellowMesh_.SetActive(false);
                        break;
                    }
                }
            }
            else if (Physics.Raycast(ray_L_Yellow, out hit_L_Yellow, 1000f, mask))
            {
                if (Hit_L_name != hit_L_Yellow.collider.name)
                {
                    if (hit_L_Yellow.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        inDirection_L_Yellow = Vector3.RotateTowards(inDirection_L_Yellow, hit_L_Yellow.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Yellow.GetPoint(Vector3.Distance(Hit_L_Point, hit_L_Yellow.point) + 0.0001f);
                        Hit_L_name = hit_L_Yellow.collider.name;
                        Hit_L_Point = hit_L_Yellow.point;
                        rainPoint_L_Yellow02 = hit_L_Yellow.point;
                        ray_L_Yellow = new Ray(Ray_L_star, inDirection_L_Yellow);
                    }
                    else if (Physics.Raycast(ray_L_Yellow, out hit_L_Yellow, 1000f, mask))
                    {
                        // Yellow's landing point serves both its own band and the orange band,
                        // whose outer edge runs along it.
                        if (hit_L_Yellow.collider.gameObject.name == HitObjectName)
                        {
                            rainPoint_L_Yellow03 = hit_L_Yellow.point;
                        }
                    }
                    else
                    {
                        YellowRain = false;
                        YellowMesh.SetActive(false);
                        YellowMesh_.SetActive(false);
                    }
                }
            }
            else
            {
                YellowRain = false;
                YellowMesh.SetActive(false);
                YellowMesh_.SetActive(false);
            }
        }

        // 绿
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_L_Green, out hit_L_Green, 1000f, mask))
                {
                    if (hit_L_Green.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        GreenRain = true;
                        GreenMesh.SetActive(true);
                        GreenMesh_.SetActive(true);
                        Vector3 toOrigin = Ray_L.position - hit_L_Green.point;
                        // Green bends by 8 degrees. Near-normal incidence merges colors: at 6
                        // degrees, red leaves 1 degree off the normal while orange through purple
                        // all leave along it, so their points coincide.
                        angle = 8f;
                        inDirection_L_Green = Vector3.RotateTowards(-toOrigin, -hit_L_Green.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Green.GetPoint(Vector3.Distance(Ray_L.position, hit_L_Green.point) + 0.0001f);
                        Hit_L_name = hit_L_Green.collider.name;
                        Hit_L_Point = hit_L_Green.point;
                        rainPoint_L_Green01 = hit_L_Green.point;
                        ray_L_Green = new Ray(Ray_L_star, inDirection_L_Green);
                    }
                    else
                    {
                        GreenRain = false;
                        GreenMesh.SetActive(false);
                        GreenMesh_.SetActive(false);
                        break;
                    }
                }
            }
            else if (Physics.Raycast(ray_L_Green, out hit_L_Green, 1000f, mask))
            {
                if (Hit_L_name != hit_L_Green.collider.name)
                {
                    if (hit_L_Green.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        inDirection_L_Green = Vector3.RotateTowards(inDirection_L_Green, hit_L_Green.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Green.GetPoint(Vector3.Distance(Hit_L_Point, hit_L_Green.point) + 0.0001f);
                        Hit_L_name = hit_L_Green.collider.name;
                        Hit_L_Point = hit_L_Green.point;
                        rainPoint_L_Green02 = hit_L_Green.point;
                        ray_L_Green = new Ray(Ray_L_star, inDirection_L_Green);
                    }
                    else if (Physics.Raycast(ray_L_Green, out hit_L_Green, 1000f, mask))
                    {
                        if (hit_L_Green.collider.gameObject.name == HitObjectName)
                        {
                            rainPoint_L_Green03 = hit_L_Green.point;
                        }
                    }
                    else
                    {
                        GreenRain = false;
                        GreenMesh.SetActive(false);
                        GreenMesh_.SetActive(false);
                    }
                }
            }
            else
            {
                GreenRain = false;
                GreenMesh.SetActive(false);
                GreenMesh_.SetActive(false);
            }
        }

        // 青
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_L_Cyan, out hit_L_Cyan, 1000f, mask))
                {
                    if (hit_L_Cyan.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        CyanRain = true;
                        CyanMesh.SetActive(true);
                        CyanMesh_.SetActive(true);
                        Vector3 toOrigin = Ray_L.position - hit_L_Cyan.point;
                        // Cyan bends by 9 degrees. Once incidence exceeds every angle, the spread
                        // between two colors at the first bend is the difference of their angles,
                        // 4 degrees between red and cyan.
                        angle = 9f;
                        inDirection_L_Cyan = Vector3.RotateTowards(-toOrigin, -hit_L_Cyan.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Cyan.GetPoint(Vector3.Distance(Ray_L.position, hit_L_Cyan.point) + 0.0001f);
                        Hit_L_name = hit_L_Cyan.collider.name;
                        Hit_L_Point = hit_L_Cyan.point;
                        rainPoint_L_Cyan01 = hit_L_Cyan.point;
                        ray_L_Cyan = new Ray(Ray_L_star, inDirection_L_Cyan);
                    }
                    else
                    {
                        CyanRain = false;
                        CyanMesh.SetActive(false);
                        CyanMesh_.SetActive(false);
                        break;
                    }
                }
            }
            else if (Physics.Raycast(ray_L_Cyan, out hit_L_Cyan, 1000f, mask))
            {
                if (Hit_L_name != hit_L_Cyan.collider.name)
                {
                    if (hit_L_Cyan.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        inDirection_L_Cyan = Vector3.RotateTowards(inDirection_L_Cyan, hit_L_Cyan.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Cyan.GetPoint(Vector3.Distance(Hit_L_Point, hit_L_Cyan.point) + 0.0001f);
                        Hit_L_name = hit_L_Cyan.collider.name;
                        Hit_L_Point = hit_L_Cyan.point;
                        rainPoint_L_Cyan02 = hit_L_Cyan.point;
                        ray_L_Cyan = new Ray(Ray_L_star, inDirection_L_Cyan);
                    }
                    else if (Physics.Raycast(ray_L_Cyan, out hit_L_Cyan, 1000f, mask))
                    {
                        if (hit_L_Cyan.collider.gameObject.name == HitObjectName)
                        {
                            rainPoint_L_Cyan03 = hit_L_Cyan.point;
                        }
                    }
                    else
                    {
                        CyanRain = false;
                        CyanMesh.SetActive(false);
                        CyanMesh_.SetActive(false);
                    }
                }
            }
            else
            {
                CyanRain = false;
                CyanMesh.SetActive(false);
                CyanMesh_.SetActive(false);
            }
        }

        // 蓝
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_L_Blue, out hit_L_Blue, 1000f, mask))
                {
                    if (hit_L_Blue.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        BlueRain = true;
                        BlueMesh.SetActive(true);
                        BlueMesh_.SetActive(true);
                        Vector3 toOrigin = Ray_L.position - hit_L_Blue.point;
                        // Blue bends by 10 degrees. Its stored points also set purple's outer edge
                        // in BuildMeshes.
                        angle = 10f;
                        inDirection_L_Blue = Vector3.RotateTowards(-toOrigin, -hit_L_Blue.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Blue.GetPoint(Vector3.Distance(Ray_L.position, hit_L_Blue.point) + 0.0001f);
                        Hit_L_name = hit_L_Blue.collider.name;
                        Hit_L_Point = hit_L_Blue.point;
                        rainPoint_L_Blue01 = hit_L_Blue.point;
                        ray_L_Blue = new Ray(Ray_L_star, inDirection_L_Blue);
                    }
                    else
                    {
                        BlueRain = false;
                        BlueMesh.SetActive(false);
                        BlueMesh_.SetActive(false);
                        break;
                    }
                }
            }
            else if (Physics.Raycast(ray_L_Blue, out hit_L_Blue, 1000f, mask))
            {
                if (Hit_L_name != hit_L_Blue.collider.name)
                {
                    if (hit_L_Blue.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        inDirection_L_Blue = Vector3.RotateTowards(inDirection_L_Blue, hit_L_Blue.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Blue.GetPoint(Vector3.Distance(Hit_L_Point, hit_L_Blue.point) + 0.0001f);
                        Hit_L_name = hit_L_Blue.collider.name;
                        Hit_L_Point = hit_L_Blue.point;
                        rainPoint_L_Blue02 = hit_L_Blue.point;
                        ray_L_Blue = new Ray(Ray_L_star, inDirection_L_Blue);
                    }
                    else if (Physics.Raycast(ray_L_Blue, out hit_L_Blue, 1000f, mask))
                    {
                        if (hit_L_Blue.collider.gameObject.name == HitObjectName)
                        {
                            rainPoint_L_Blue03 = hit_L_Blue.point;
                        }
                    }
                    else
                    {
                        BlueRain = false;
                        BlueMesh.SetActive(false);
                        BlueMesh_.SetActive(false);
                    }
                }
            }
            else
            {
                BlueRain = false;
                BlueMesh.SetActive(false);
                BlueMesh_.SetActive(false);
            }
        }

        // 紫
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_L_Purple, out hit_L_Purple, 1000f, mask))
                {
                    if (hit_L_Purple.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        PurpleRain = true;
                        PurpleMesh.SetActive(true);
                        PurpleMesh_.SetActive(true);
                        Vector3 toOrigin = Ray_L.position - hit_L_Purple.point;
                        // Purple bends most, by 11 degrees, and has no next color; BuildMeshes
                        // mirrors its outer edge from blue.
                        angle = 11f;
                        inDirection_L_Purple = Vector3.RotateTowards(-toOrigin, -hit_L_Purple.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Purple.GetPoint(Vector3.Distance(Ray_L.position, hit_L_Purple.point) + 0.0001f);
                        Hit_L_name = hit_L_Purple.collider.name;
                        Hit_L_Point = hit_L_Purple.point;
                        rainPoint_L_Purple01 = hit_L_Purple.point;
                        ray_L_Purple = new Ray(Ray_L_star, inDirection_L_Purple);
                    }
                    else
                    {
                        PurpleRain = false;
                        PurpleMesh.SetActive(false);
                        PurpleMesh_.SetActive(false);
                        break;
                    }
                }
            }
            else if (Physics.Raycast(ray_L_Purple, out hit_L_Purple, 1000f, mask))
            {
                if (Hit_L_name != hit_L_Purple.collider.name)
                {
                    if (hit_L_Purple.collider.gameObject.transform.parent.name == HitParentName)
                    {
                        inDirection_L_Purple = Vector3.RotateTowards(inDirection_L_Purple, hit_L_Purple.normal, angle * Mathf.Deg2Rad, 0f);
                        Ray_L_star = ray_L_Purple.GetPoint(Vector3.Distance(Hit_L_Point, hit_L_Purple.point) + 0.0001f);
                        Hit_L_name = hit_L_Purple.collider.name;
                        Hit_L_Point = hit_L_Purple.point;
                        rainPoint_L_Purple02 = hit_L_Purple.point;
                        ray_L_Purple = new Ray(Ray_L_star, inDirection_L_Purple);
                    }
                    else if (Physics.Raycast(ray_L_Purple, out hit_L_Purple, 1000f, mask))
                    {
                        if (hit_L_Purple.collider.gameObject.name == HitObjectName)
                        {
                            rainPoint_L_Purple03 = hit_L_Purple.point;
                        }
                    }
                    else
                    {
                        PurpleRain = false;
                        PurpleMesh.SetActive(false);
                        PurpleMesh_.SetActive(false);
                    }
                }
            }
            else
            {
                PurpleRain = false;
                PurpleMesh.SetActive(false);
                PurpleMesh_.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs the same three-step trace from Ray_R with the same per-color angles, but only records
    /// points. It never touches the Rain flags or mesh objects, so visibility follows the left
    /// trace alone. Any point a right step fails to find keeps its value from an earlier frame, and
    /// BuildMeshes uses it as is.
    /// </summary>
    private void TraceRightRays()
    {
        // 红
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_R_Red, out hit_R_Red, 1000f, mask))
                {
                    // A first hit under another parent just stops this color. With no hit at all,
                    // steps 1 and 2 recast the unchanged ray and record nothing.
                    if (hit_R_Red.collider.gameObject.transform.parent.name != HitParentName)
                    {
                        break;
                    }
                    Vector3 toOrigin = Ray_R.position - hit_R_Red.point;
                    // The angle is reset per color as on the left; both sides must bend each color
                    // alike for their points to pair into one band.
                    angle = 5f;
                    inDirection_R_Red = Vector3.RotateTowards(-toOrigin, -hit_R_Red.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Red.GetPoint(Vector3.Distance(Ray_R.position, hit_R_Red.point) + 0.0001f);
                    Hit_R_name = hit_R_Red.collider.name;
                    Hit_R_Point = hit_R_Red.point;
                    rainPoint_R_Red01 = hit_R_Red.point;
                    ray_R_Red = new Ray(Ray_R_star, inDirection_R_Red);
                }
            }
            else if (Physics.Raycast(ray_R_Red, out hit_R_Red, 1000f, mask) && Hit_R_name != hit_R_Red.collider.name)
            {
                // The else-if tests the hit before reading collider.name, so the name is read only
                // after a hit. A repeat hit on the last surface does nothing.
                if (hit_R_Red.collider.gameObject.transform.parent.name == HitParentName)
                {
                    inDirection_R_Red = Vector3.RotateTowards(inDirection_R_Red, hit_R_Red.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Red.GetPoint(Vector3.Distance(Hit_R_Point, hit_R_Red.point) + 0.0001f);
                    Hit_R_name = hit_R_Red.collider.name;
                    Hit_R_Point = hit_R_Red.point;
                    rainPoint_R_Red02 = hit_R_Red.point;
                    ray_R_Red = new Ray(Ray_R_star, inDirection_R_Red);
                }
                else
                {
                    // Any other surface the bent ray reaches becomes the landing point, with no
                    // check of the object name, unlike the left trace.
                    rainPoint_R_Red03 = hit_R_Red.point;
                }
            }
        }

        // 橙
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_R_Orange, out hit_R_Orange, 1000f, mask))
                {
                    if (hit_R_Orange.collider.gameObject.transform.parent.name != HitParentName)
                    {
                        break;
                    }
                    Vector3 toOrigin = Ray_R.position - hit_R_Orange.point;
                    angle = 6f;
                    inDirection_R_Orange = Vector3.RotateTowards(-toOrigin, -hit_R_Orange.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Orange.GetPoint(Vector3.Distance(Ray_R.position, hit_R_Orange.point) + 0.0001f);
                    Hit_R_name = hit_R_Orange.collider.name;
                    Hit_R_Point = hit_R_Orange.point;
                    rainPoint_R_Orange01 = hit_R_Orange.point;
                    ray_R_Orange = new Ray(Ray_R_star, inDirection_R_Orange);
                }
            }
            else if (Physics.Raycast(ray_R_Orange, out hit_R_Orange, 1000f, mask) && Hit_R_name != hit_R_Orange.collider.name)
            {
                if (hit_R_Orange.collider.gameObject.transform.parent.name == HitParentName)
                {
                    inDirection_R_Orange = Vector3.RotateTowards(inDirection_R_Orange, hit_R_Orange.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Orange.GetPoint(Vector3.Distance(Hit_R_Point, hit_R_Orange.point) + 0.0001f);
                    Hit_R_name = hit_R_Orange.collider.name;
                    Hit_R_Point = hit_R_Orange.point;
                    rainPoint_R_Orange02 = hit_R_Orange.point;
                    ray_R_Orange = new Ray(Ray_R_star, inDirection_R_Orange);
                }
                else
                {
                    // Orange's right landing point is also the outer right edge of the red band
                    // and its end cap.
                    rainPoint_R_Orange03 = hit_R_Orange.point;
                }
            }
        }

        // 黄
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_R_Yellow, out hit_R_Yellow, 1000f, mask))
                {
                    if (hit_R_Yellow.collider.gameObject.transform.parent.name != HitParentName)
                    {
                        break;
                    }
                    Vector3 toOrigin = Ray_R.position - hit_R_Yellow.point;
                    angle = 7f;
                    inDirection_R_Yellow = Vector3.RotateTowards(-toOrigin, -hit_R_Yellow.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Yellow.GetPoint(Vector3.Distance(Ray_R.position, hit_R_Yellow.point) + 0.0001f);
                    Hit_R_name = hit_R_Yellow.collider.name;
                    Hit_R_Point = hit_R_Yellow.point;
                    rainPoint_R_Yellow01 = hit_R_Yellow.point;
                    ray_R_Yellow = new Ray(Ray_R_star, inDirection_R_Yellow);
                }
            }
            else if (Physics.Raycast(ray_R_Yellow, out hit_R_Yellow, 1000f, mask) && Hit_R_name != hit_R_Yellow.collider.name)
            {
                if (hit_R_Yellow.collider.gameObject.transform.parent.name == HitParentName)
                {
                    inDirection_R_Yellow = Vector3.RotateTowards(inDirection_R_Yellow, hit_R_Yellow.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Yellow.GetPoint(Vector3.Distance(Hit_R_Point, hit_R_Yellow.point) + 0.0001f);
                    Hit_R_name = hit_R_Yellow.collider.name;
                    Hit_R_Point = hit_R_Yellow.point;
                    rainPoint_R_Yellow02 = hit_R_Yellow.point;
                    ray_R_Yellow = new Ray(Ray_R_star, inDirection_R_Yellow);
                }
                else
                {
                    rainPoint_R_Yellow03 = hit_R_Yellow.point;
                }
            }
        }

        // 绿
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_R_Green, out hit_R_Green, 1000f, mask))
                {
                    if (hit_R_Green.collider.gameObject.transform.parent.name != HitParentName)
                    {
                        break;
                    }
                    Vector3 toOrigin = Ray_R.position - hit_R_Green.point;
                    angle = 8f;
                    inDirection_R_Green = Vector3.RotateTowards(-toOrigin, -hit_R_Green.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Green.GetPoint(Vector3.Distance(Ray_R.position, hit_R_Green.point) + 0.0001f);
                    Hit_R_name = hit_R_Green.collider.name;
                    Hit_R_Point = hit_R_Green.point;
                    rainPoint_R_Green01 = hit_R_Green.point;
                    ray_R_Green = new Ray(Ray_R_star, inDirection_R_Green);
                }
            }
            else if (Physics.Raycast(ray_R_Green, out hit_R_Green, 1000f, mask) && Hit_R_name != hit_R_Green.collider.name)
            {
                if (hit_R_Green.collider.gameObject.transform.parent.name == HitParentName)
                {
                    inDirection_R_Green = Vector3.RotateTowards(inDirection_R_Green, hit_R_Green.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Green.GetPoint(Vector3.Distance(Hit_R_Point, hit_R_Green.point) + 0.0001f);
                    Hit_R_name = hit_R_Green.collider.name;
                    Hit_R_Point = hit_R_Green.point;
                    rainPoint_R_Green02 = hit_R_Green.point;
                    ray_R_Green = new Ray(Ray_R_star, inDirection_R_Green);
                }
                else
                {
                    rainPoint_R_Green03 = hit_R_Green.point;
                }
            }
        }

        // 青
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_R_Cyan, out hit_R_Cyan, 1000f, mask))
                {
                    if (hit_R_Cyan.collider.gameObject.transform.parent.name != HitParentName)
                    {
                        break;
                    }
                    Vector3 toOrigin = Ray_R.position - hit_R_Cyan.point;
                    angle = 9f;
                    inDirection_R_Cyan = Vector3.RotateTowards(-toOrigin, -hit_R_Cyan.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Cyan.GetPoint(Vector3.Distance(Ray_R.position, hit_R_Cyan.point) + 0.0001f);
                    Hit_R_name = hit_R_Cyan.collider.name;
                    Hit_R_Point = hit_R_Cyan.point;
                    rainPoint_R_Cyan01 = hit_R_Cyan.point;
                    ray_R_Cyan = new Ray(Ray_R_star, inDirection_R_Cyan);
                }
            }
            else if (Physics.Raycast(ray_R_Cyan, out hit_R_Cyan, 1000f, mask) && Hit_R_name != hit_R_Cyan.collider.name)
            {
                if (hit_R_Cyan.collider.gameObject.transform.parent.name == HitParentName)
                {
                    inDirection_R_Cyan = Vector3.RotateTowards(inDirection_R_Cyan, hit_R_Cyan.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Cyan.GetPoint(Vector3.Distance(Hit_R_Point, hit_R_Cyan.point) + 0.0001f);
                    Hit_R_name = hit_R_Cyan.collider.name;
                    Hit_R_Point = hit_R_Cyan.point;
                    rainPoint_R_Cyan02 = hit_R_Cyan.point;
                    ray_R_Cyan = new Ray(Ray_R_star, inDirection_R_Cyan);
                }
                else
                {
                    rainPoint_R_Cyan03 = hit_R_Cyan.point;
                }
            }
        }

        // 蓝
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_R_Blue, out hit_R_Blue, 1000f, mask))
                {
                    if (hit_R_Blue.collider.gameObject.transform.parent.name != HitParentName)
                    {
                        break;
                    }
                    Vector3 toOrigin = Ray_R.position - hit_R_Blue.point;
                    angle = 10f;
                    inDirection_R_Blue = Vector3.RotateTowards(-toOrigin, -hit_R_Blue.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Blue.GetPoint(Vector3.Distance(Ray_R.position, hit_R_Blue.point) + 0.0001f);
                    Hit_R_name = hit_R_Blue.collider.name;
                    Hit_R_Point = hit_R_Blue.point;
                    rainPoint_R_Blue01 = hit_R_Blue.point;
                    ray_R_Blue = new Ray(Ray_R_star, inDirection_R_Blue);
                }
            }
            else if (Physics.Raycast(ray_R_Blue, out hit_R_Blue, 1000f, mask) && Hit_R_name != hit_R_Blue.collider.name)
            {
                if (hit_R_Blue.collider.gameObject.transform.parent.name == HitParentName)
                {
                    inDirection_R_Blue = Vector3.RotateTowards(inDirection_R_Blue, hit_R_Blue.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Blue.GetPoint(Vector3.Distance(Hit_R_Point, hit_R_Blue.point) + 0.0001f);
                    Hit_R_name = hit_R_Blue.collider.name;
                    Hit_R_Point = hit_R_Blue.point;
                    rainPoint_R_Blue02 = hit_R_Blue.point;
                    ray_R_Blue = new Ray(Ray_R_star, inDirection_R_Blue);
                }
                else
                {
                    rainPoint_R_Blue03 = hit_R_Blue.point;
                }
            }
        }

        // 紫
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                if (Physics.Raycast(ray_R_Purple, out hit_R_Purple, 1000f, mask))
                {
                    if (hit_R_Purple.collider.gameObject.transform.parent.name != HitParentName)
                    {
                        break;
                    }
                    Vector3 toOrigin = Ray_R.position - hit_R_Purple.point;
                    angle = 11f;
                    inDirection_R_Purple = Vector3.RotateTowards(-toOrigin, -hit_R_Purple.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Purple.GetPoint(Vector3.Distance(Ray_R.position, hit_R_Purple.point) + 0.0001f);
                    Hit_R_name = hit_R_Purple.collider.name;
                    Hit_R_Point = hit_R_Purple.point;
                    rainPoint_R_Purple01 = hit_R_Purple.point;
                    ray_R_Purple = new Ray(Ray_R_star, inDirection_R_Purple);
                }
            }
            else if (Physics.Raycast(ray_R_Purple, out hit_R_Purple, 1000f, mask) && Hit_R_name != hit_R_Purple.collider.name)
            {
                if (hit_R_Purple.collider.gameObject.transform.parent.name == HitParentName)
                {
                    inDirection_R_Purple = Vector3.RotateTowards(inDirection_R_Purple, hit_R_Purple.normal, angle * Mathf.Deg2Rad, 0f);
                    Ray_R_star = ray_R_Purple.GetPoint(Vector3.Distance(Hit_R_Point, hit_R_Purple.point) + 0.0001f);
                    Hit_R_name = hit_R_Purple.collider.name;
                    Hit_R_Point = hit_R_Purple.point;
                    rainPoint_R_Purple02 = hit_R_Purple.point;
                    ray_R_Purple = new Ray(Ray_R_star, inDirection_R_Purple);
                }
                else
                {
                    rainPoint_R_Purple03 = hit_R_Purple.point;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the band and end cap of each color whose flag is set, pairing this color's left and
    /// right points with those of the next color: red with orange, on to blue with purple, and
    /// purple with extrapolated End points. A color whose flag is false keeps its last meshes,
    /// which are not drawn while their objects are inactive.
    /// </summary>
    private void BuildMeshes()
    {
        if (RedRain)
        {
            // The 34 vertices match BuildBandTriangles: 0-3 this color's 01-02 span across left
            // and right, 4-7 its 02-03 span, 8-11 the 03 edge against the next color, 12-19 the
            // next color's two spans, 20-27 the right and left walls between the colors from 02 to
            // 03, and 28-33 two triangles closing the 01-02 stretch on each side.
            ApplyMesh(RedMesh, new Vector3[]
            {
                rainPoint_L_Red01, rainPoint_R_Red01, rainPoint_L_Red02, rainPoint_R_Red02,
                rainPoint_L_Red02, rainPoint_R_Red02, rainPoint_L_Red03, rainPoint_R_Red03,
                rainPoint_L_Red03, rainPoint_L_Orange03, rainPoint_R_Red03, rainPoint_R_Orange03,
                rainPoint_R_Orange01, rainPoint_L_Orange01, rainPoint_R_Orange02, rainPoint_L_Orange02,
                rainPoint_R_Orange02, rainPoint_L_Orange02, rainPoint_R_Orange03, rainPoint_L_Orange03,
                rainPoint_R_Red02, rainPoint_R_Orange02, rainPoint_R_Red03, rainPoint_R_Orange03,
                rainPoint_L_Orange02, rainPoint_L_Red02, rainPoint_L_Orange03, rainPoint_L_Red03,
                rainPoint_R_Red01, rainPoint_R_Red02, rainPoint_R_Orange02, rainPoint_L_Red01,
                rainPoint_L_Orange02, rainPoint_L_Red02
            }, BuildBandTriangles());
            // The end cap is one quad across the 03 points of this color and the next, the same
            // four points in the same order as band vertices 8-11, but in its own mesh object.
            ApplyMesh(RedMesh_, new Vector3[]
            {
                rainPoint_L_Red03, rainPoint_L_Orange03, rainPoint_R_Red03, rainPoint_R_Orange03
            }, BuildEndTriangles());
        }

        if (OrangeRain)
        {
            // Orange pairs with yellow, the next color out; each band from here on uses red's
            // vertex layout with the colors shifted by one.
            ApplyMesh(OrangeMesh, new Vector3[]
            {
                rainPoint_L_Orange01, rainPoint_R_Orange01, rainPoint_L_Orange02, rainPoint_R_Orange02,
                rainPoint_L_Orange02, rainPoint_R_Orange02, rainPoint_L_Orange03, rainPoint_R_Orange03,
                rainPoint_L_Orange03, rainPoint_R_Orange03, rainPoint_L_Yellow03, rainPoint_R_Yellow03,
                rainPoint_R_Yellow01, rainPoint_L_Yellow01, rainPoint_R_Yellow02, rainPoint_L_Yellow02,
                rainPoint_R_Yellow02, rainPoint_L_Yellow02, rainPoint_R_Yellow03, rainPoint_L_Yellow03,
                rainPoint_R_Orange02, rainPoint_R_Yellow02, rainPoint_R_Orange03, rainPoint_R_Yellow03,
                rainPoint_L_Yellow02, rainPoint_L_Orange02, rainPoint_L_Yellow03, rainPoint_L_Orange03,
                rainPoint_R_Orange01, rainPoint_R_Orange02, rainPoint_R_Yellow02, rainPoint_L_Orange01,
                rainPoint_L_Yellow02, rainPoint_L_Orange02
            }, BuildBandTriangles());
            ApplyMesh(OrangeMesh_, new Vector3[]
            {
                rainPoint_L_Orange03, rainPoint_L_Yellow03, rainPoint_R_Orange03, rainPoint_R_Yellow03
            }, BuildEndTriangles());
        }

        if (YellowRain)
        {
            ApplyMesh(YellowMesh, new Vector3[]
            {
                rainPoint_L_Yellow01, rainPoint_R_Yellow01, rainPoint_L_Yellow02, rainPoint_R_Yellow02,
                rainPoint_L_Yellow02, rainPoint_R_Yellow02, rainPoint_L_Yellow03, rainPoint_R_Yellow03,
                rainPoint_L_Yellow03, rainPoint_R_Yellow03, rainPoint_L_Green03, rainPoint_R_Green03,
                rainPoint_R_Green01, rainPoint_L_Green01, rainPoint_R_Green02, rainPoint_L_Green02,
                rainPoint_R_Green02, rainPoint_L_Green02, rainPoint_R_Green03, rainPoint_L_Green03,
                rainPoint_R_Yellow02, rainPoint_R_Green02, rainPoint_R_Yellow03, rainPoint_R_Green03,
                rainPoint_L_Green02, rainPoint_L_Yellow02, rainPoint_L_Green03, rainPoint_L_Yellow03,
                rainPoint_R_Yellow01, rainPoint_R_Yellow02, rainPoint_R_Green02, rainPoint_L_Yellow01,
                rainPoint_L_Green02, rainPoint_L_Yellow02
            }, BuildBandTriangles());
            ApplyMesh(YellowMesh_, new Vector3[]
            {
                rainPoint_L_Yellow03, rainPoint_L_Green03, rainPoint_R_Yellow03, rainPoint_R_Green03
            }, BuildEndTriangles());
        }

        if (GreenRain)
        {
            ApplyMesh(GreenMesh, new Vector3[]
            {
                rainPoint_L_Green01, rainPoint_R_Green01, rainPoint_L_Green02, rainPoint_R_Green02,
                rainPoint_L_Green02, rainPoint_R_Green02, rainPoint_L_Green03, rainPoint_R_Green03,
                rainPoint_L_Green03, rainPoint_R_Green03, rainPoint_L_Cyan03, rainPoint_R_Cyan03,
                rainPoint_R_Cyan01, rainPoint_L_Cyan01, rainPoint_R_Cyan02, rainPoint_L_Cyan02,
                rainPoint_R_Cyan02, rainPoint_L_Cyan02, rainPoint_R_Cyan03, rainPoint_L_Cyan03,
                rainPoint_R_Green02, rainPoint_R_Cyan02, rainPoint_R_Green03, rainPoint_R_Cyan03,
                rainPoint_L_Cyan02, rainPoint_L_Green02, rainPoint_L_Cyan03, rainPoint_L_Green03,
                rainPoint_R_Green01, rainPoint_R_Green02, rainPoint_R_Cyan02, rainPoint_L_Green01,
                rainPoint_L_Cyan02, rainPoint_L_Green02
            }, BuildBandTriangles());
            ApplyMesh(GreenMesh_, new Vector3[]
            {
                rainPoint_L_Green03, rainPoint_L_Cyan03, rainPoint_R_Green03, rainPoint_R_Cyan03
            }, BuildEndTriangles());
        }

        if (CyanRain)
        {
            ApplyMesh(CyanMesh, new Vector3[]
            {
                rainPoint_L_Cyan01, rainPoint_R_Cyan01, rainPoint_L_Cyan02, rainPoint_R_Cyan02,
                rainPoint_L_Cyan02, rainPoint_R_Cyan02, rainPoint_L_Cyan03, rainPoint_R_Cyan03,
                rainPoint_L_Cyan03, rainPoint_R_Cyan03, rainPoint_L_Blue03, rainPoint_R_Blue03,
                rainPoint_R_Blue01, rainPoint_L_Blue01, rainPoint_R_Blue02, rainPoint_L_Blue02,
                rainPoint_R_Blue02, rainPoint_L_Blue02, rainPoint_R_Blue03, rainPoint_L_Blue03,
                rainPoint_R_Cyan02, rainPoint_R_Blue02, rainPoint_R_Cyan03, rainPoint_R_Blue03,
                rainPoint_L_Blue02, rainPoint_L_Cyan02, rainPoint_L_Blue03, rainPoint_L_Cyan03,
                rainPoint_R_Cyan01, rainPoint_R_Cyan02, rainPoint_R_Blue02, rainPoint_L_Cyan01,
                rainPoint_L_Blue02, rainPoint_L_Cyan02
            }, BuildBandTriangles());
            ApplyMesh(CyanMesh_, new Vector3[]
            {
                rainPoint_L_Cyan03, rainPoint_L_Blue03, rainPoint_R_Cyan03, rainPoint_R_Blue03
            }, BuildEndTriangles());
        }

        if (BlueRain)
        {
            ApplyMesh(BlueMesh, new Vector3[]
            {
                rainPoint_L_Blue01, rainPoint_R_Blue01, rainPoint_L_Blue02, rainPoint_R_Blue02,
                rainPoint_L_Blue02, rainPoint_R_Blue02, rainPoint_L_Blue03, rainPoint_R_Blue03,
                rainPoint_L_Blue03, rainPoint_R_Blue03, rainPoint_L_Purple03, rainPoint_R_Purple03,
                rainPoint_R_Purple01, rainPoint_L_Purple01, rainPoint_R_Purple02, rainPoint_L_Purple02,
                rainPoint_R_Purple02, rainPoint_L_Purple02, rainPoint_R_Purple03, rainPoint_L_Purple03,
                rainPoint_R_Blue02, rainPoint_R_Purple02, rainPoint_R_Blue03, rainPoint_R_Purple03,
                rainPoint_L_Purple02, rainPoint_L_Blue02, rainPoint_L_Purple03, rainPoint_L_Blue03,
                rainPoint_R_Blue01, rainPoint_R_Blue02, rainPoint_R_Purple02, rainPoint_L_Blue01,
                rainPoint_L_Purple02, rainPoint_L_Blue02
            }, BuildBandTriangles());
            ApplyMesh(BlueMesh_, new Vector3[]
            {
                rainPoint_L_Blue03, rainPoint_L_Purple03, rainPoint_R_Blue03, rainPoint_R_Purple03
            }, BuildEndTriangles());
        }

        if (PurpleRain)
        {
            // Purple's outer edge is mirrored from blue: same x and z as purple, y reflected
            // through purple's y. Example: purple at y 1.0 and blue at 1.2 give an end point at y
            // 0.8. Blue's points are read whether or not blue is shown, so they may come from an
            // earlier frame.
            rainPoint_L_End01 = new Vector3(rainPoint_L_Purple01.x, 2f * rainPoint_L_Purple01.y - rainPoint_L_Blue01.y, rainPoint_L_Purple01.z);
            rainPoint_L_End02 = new Vector3(rainPoint_L_Purple02.x, 2f * rainPoint_L_Purple02.y - rainPoint_L_Blue02.y, rainPoint_L_Purple02.z);
            rainPoint_L_End03 = new Vector3(rainPoint_L_Purple03.x, 2f * rainPoint_L_Purple03.y - rainPoint_L_Blue03.y, rainPoint_L_Purple03.z);
            rainPoint_R_End01 = new Vector3(rainPoint_R_Purple01.x, 2f * rainPoint_R_Purple01.y - rainPoint_R_Blue01.y, rainPoint_R_Purple01.z);
            rainPoint_R_End02 = new Vector3(rainPoint_R_Purple02.x, 2f * rainPoint_R_Purple02.y - rainPoint_R_Blue02.y, rainPoint_R_Purple02.z);
            rainPoint_R_End03 = new Vector3(rainPoint_R_Purple03.x, 2f * rainPoint_R_Purple03.y - rainPoint_R_Blue03.y, rainPoint_R_Purple03.z);

            // With the End points in place of a next color, purple's band and cap use the same 34-
            // and 4-vertex layouts as the other colors.
            ApplyMesh(PurpleMesh, new Vector3[]
            {
                rainPoint_L_Purple01, rainPoint_R_Purple01, rainPoint_L_Purple02, rainPoint_R_Purple02,
                rainPoint_L_Purple02, rainPoint_R_Purple02, rainPoint_L_Purple03, rainPoint_R_Purple03,
                rainPoint_L_Purple03, rainPoint_R_Purple03, rainPoint_L_End03, rainPoint_R_End03,
                rainPoint_R_End01, rainPoint_L_End01, rainPoint_R_End02, rainPoint_L_End02,
                rainPoint_R_End02, rainPoint_L_End02, rainPoint_R_End03, rainPoint_L_End03,
                rainPoint_R_Purple02, rainPoint_R_End02, rainPoint_R_Purple03, rainPoint_R_End03,
                rainPoint_L_End02, rainPoint_L_Purple02, rainPoint_L_End03, rainPoint_L_Purple03,
                rainPoint_R_Purple01, rainPoint_R_Purple02, rainPoint_R_End02, rainPoint_L_Purple01,
                rainPoint_L_End02, rainPoint_L_Purple02
            }, BuildBandTriangles());
            ApplyMesh(PurpleMesh_, new Vector3[]
            {
                rainPoint_L_Purple03, rainPoint_L_End03, rainPoint_R_Purple03, rainPoint_R_End03
            }, BuildEndTriangles());
        }
    }

    /// <summary>
    /// Reading MeshFilter.mesh gives this object its own mesh instance, so edits do not reach a
    /// shared mesh asset. Vertices are set before triangles because Unity checks triangle indices
    /// against the vertex array already on the mesh; the indices used here reach 33 and 3, within
    /// the 34 and 4 vertices passed.
    /// </summary>
    private static void ApplyMesh(GameObject meshObject, Vector3[] vertices, int[] triangles)
    {
        // The object must carry a MeshFilter; GetComponent runs again on every call.
        MeshFilter meshFilter = meshObject.GetComponent<MeshFilter>();
        meshFilter.mesh.vertices = vertices;
        meshFilter.mesh.triangles = triangles;
    }

    /// <summary>
    /// Returns 48 indices, sixteen triangles, for the 34-vertex band layout: seven quads split into
    /// two triangles each, then two single triangles. Each call returns a new array.
    /// </summary>
    private static int[] BuildBandTriangles()
    {
        int[] triangles = new int[48];
        int index = 0;
        // v steps through 0, 4, ..., 24, seven quads, filling entries 0-41. Example: v = 4 writes
        // 4, 7, 5 and 4, 6, 7 at entries 6-11, splitting quad 4-7 along its 4-7 diagonal.
        for (int v = 0; v < 28; v += 4)
        {
            // Each quad lists its vertices as two pairs, so (v, v+3, v+1) and (v, v+2, v+3) cover
            // it. Listing a quad's vertices in another order changes the diagonal used and the way
            // its triangles face.
            triangles[index++] = v;
            triangles[index++] = v + 3;
            triangles[index++] = v + 1;
            triangles[index++] = v;
            triangles[index++] = v + 2;
            triangles[index++] = v + 3;
        }
        // Entries 42-47 take vertices 28-33 in order as two triangles, the side pieces between
        // points 01 and 02 that have only three corners.
        triangles[42] = 28;
        triangles[43] = 29;
        triangles[44] = 30;
        triangles[45] = 31;
        triangles[46] = 32;
        triangles[47] = 33;
        return triangles;
    }

    /// <summary>
    /// Applies the same quad split to the four end-cap vertices. The loop runs once, for v = 0,
    /// giving 0, 3, 1 and 0, 2, 3.
    /// </summary>
    private static int[] BuildEndTriangles()
    {
        int[] triangles = new int[6];
        int index = 0;
        for (int v = 0; v < 4; v += 4)
        {
            triangles[index++] = v;
            triangles[index++] = v + 3;
            triangles[index++] = v + 1;
            triangles[index++] = v;
            triangles[index++] = v + 2;
            triangles[index++] = v + 3;
        }
        return triangles;
    }
}
