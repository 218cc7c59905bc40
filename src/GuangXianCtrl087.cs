/*
 * Traces a light beam from this object's position along its forward axis through objects whose
 * collider is named "SD". Each straight stretch is drawn as a scaled beam object, and each surface
 * gets a normal line, two curved angle arcs and two degree labels. While istrue is set, Update
 * calls RayDetection every frame; if the first hit is an "SD" collider, it reads that object's
 * ZheSheLv_S.N and hands off to ZheSheLine, which bends the ray by Snell's law at entry and at
 * later surfaces, or mirrors it when the exit sine exceeds 1. Spawned objects are named from this
 * object's name plus a kind and an index, so GameObject.Find reuses them on later frames, and any
 * object indexed above the current trace's counts is destroyed.
 */
using UnityEngine;

public partial class GuangXianCtrl087 : MonoBehaviour {

    /// <summary>
    /// Parent for every spawned beam segment, arc and label, taken in Start from
    /// Lab3D.GetRootGameObjectFormChild.
    /// </summary>
    private GameObject ParentGamobj;
    public float scale;
    private ZheSheLv_S ObjZheSheLv_S;
    /// <summary>
    /// Beam segments indexed by JiGuangNumber; slot 0 is this object itself, and higher slots hold
    /// segments spawned inside or after a surface.
    /// </summary>
    private GameObject[] JiGuangClone;
    private float length;
    private float angle;

    /// <summary>
    /// Incidence angle in degrees at the first surface, measured between the direction back to the
    /// source and the surface normal.
    /// </summary>
    public float Angle_R;
    /// <summary>
    /// Refraction angle in degrees at the first surface; ReturnZheSheLv divides the sines of these
    /// two angles.
    /// </summary>
    public float Angle_Z;
    public float N_ZheSheLv;
    /// <summary>
    /// Loop bound for ZheSheLine: reset to 1 each trace and raised by one after every surface
    /// handled, so the loop stops at the first step that does not reach that increment.
    /// </summary>
    public int nReflections;

    /// <summary>
    /// Number of beam segments in the current trace; the matching End fields keep the largest count
    /// seen so leftovers from longer traces can be destroyed.
    /// </summary>
    private int JiGuangNumber;
    /// <summary>
    /// Number of surfaces annotated in the current trace; annotation arrays are filled from index 1
    /// because this is incremented before use.
    /// </summary>
    private int FZXNumber;
    private int JiGuangNumberEnd;
    private int FZXNumberEnd;

    private string Hit_name = "";

    private string Hit_father = "";

    /// <summary>
    /// When false, RayDetection and CleanGuangXian destroy every annotation from index 1 up, so
    /// arcs, normals and labels only stay visible while this is true.
    /// </summary>
    public bool FZXBool = false;

    /// <summary>
    /// Set when the exit sine times the index exceeds 1; it keeps its last value when the product
    /// is exactly 1, because neither branch then assigns it.
    /// </summary>
    private bool IsQuanFanShe = false;

    //射线
    private Ray Normal_Ray;
    private Ray R_Half_Ray, R_Ray;
    private Ray F_Half_Ray, F_Ray;

    /// <summary>
    /// Arc resolution: the Subline methods sample LineSize + 1 = 21 points, matching the
    /// SetVertexCount(21) calls.
    /// </summary>
    private int LineSize = 20;

    /// <summary>
    /// Annotation objects indexed by FZXNumber; names built from the same index let GameObject.Find
    /// locate them again on later frames.
    /// </summary>
    private GameObject[] AngleLine_R, AngleLine_F, NormalLine, R_Text, F_Text;
    /// <summary>
    /// TextMesh components of the labels, fetched only when a label is first instantiated and
    /// reused from the array afterwards.
    /// </summary>
    private TextMesh[] R_text, F_text;

    private LineRenderer[] AngleLineRenderer_R, AngleLineRenderer_F;

    private Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Bits for five named layers; every raycast uses ~Mask so those layers are skipped.
    /// </summary>
    LayerMask Mask;

    private GameObject gmeObjMain;

    /// <summary>
    /// Lets the cleanup branch in Update run once after istrue turns false.
    /// </summary>
    bool CanClear = false;
    public float rusheangle = 0;

    private Ray Newray;
    //折射计算：入射方向、下一段射线起点、击中点与法线
    private Vector3 inDirection, Ray_star, Hit_Point, OldNormal;
    //角度曲线：两条角平分线方向、三个控制点
    private Vector3 AngleRay_R, AngleRay_F;
    /// <summary>
    /// Control points of the two arcs: index 0 on the normal, 1 on the angle bisector, 2 on the
    /// incident or outgoing ray.
    /// </summary>
    private Vector3 Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F;
    public Vector3[] controlPoints_R = new Vector3[3];
    public Vector3[] controlPoints_F = new Vector3[3];

    /// <summary>
    /// Holds the sine (not degrees) of the incidence angle at the second surface, written only when
    /// index is 1.
    /// </summary>
    public float Angle;
    /// <summary>
    /// Drives Update: true runs a full trace every frame, false triggers a one-time cleanup and
    /// deactivation.
    /// </summary>
    public bool istrue = false;

    void Awake()
    {
        // Set to 1 here as well; ZheSheLine resets it again before every trace.
        nReflections = 1;

        gmeObjMain = gameObject;

        // Appending the incremented Lab3D.ObjNameNO makes this instance's name distinct, so names
        // built from it for spawned objects do not collide with another beam's.
        gmeObjMain.name = gameObject.name + Lab3D.ObjNameNO++;
        // JiGuangNumber is still 0 here, so slot 0 becomes this object; later code scales it as
        // the first beam segment.
        JiGuangClone[JiGuangNumber] = gmeObjMain;
    }

    void Start () {
        ParentGamobj = Lab3D.GetRootGameObjectFormChild(gameObject, 1);
    }

    void Update () {
        // Running RayDetection sets CanClear so the else-if branch runs once when istrue is
        // cleared.
        if (istrue)
        {
            RayDetection();
            CanClear = true;
        }
        else if (CanClear)
        {
            // Passing 0 destroys every beam segment above slot 0 and, whatever FZXBool is, every
            // annotation from index 1 up; this object in slot 0 is kept.
            CleanGuangXian(0);
            CanClear = false;
            if (JiGuangClone[200] != null)
            {
                JiGuangClone[200].SetActive(false);
            }
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Steps the ray through consecutive "SD" surfaces: index 0 handles entry using ZSL, and later
    /// indices handle each inner surface. Each handled surface spawns or reuses a beam segment and
    /// its annotations, then increments nReflections so the loop runs once more. Relies on ray,
    /// Mask and JiGuangNumber already set by RayDetection. Worked entry case: incidence 30°, ZSL
    /// 1.5 gives sin 0.5 / 1.5 = 0.333, refraction 19.47°, so the direction is turned 10.53° toward
    /// the inward normal.
    /// </summary>
    public void ZheSheLine(float ZSL, Vector3 StarPos)
    {
        Vector3 toStart = Vector3.zero;
        float sinIn = 0;
        float refractAngle = 0;
        float labelDistance = 0;
        float sinHit = 0;
        float outAngle = 0;
        float segment = 0;

        nReflections = 1;

        for (int index = 0; index < nReflections; index++)
        {
            if (index == 0)
            {
                // Repeats the cast RayDetection already made, so hit is refreshed and the "SD"
                // check is redone here.
                if (!Physics.Raycast(ray, out hit, 1000, ~Mask))
                {
                    continue;
                }
                if (hit.collider.name != "SD")
                {
                    continue;
                }

                // Slot 0 is this object, so this trims the visible beam to end at the entry point.
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                // Vector from the entry point back to the source; its angle to the normal is the
                // incidence angle.
                toStart = StarPos - hit.point;
                sinIn = Mathf.Sin(Vector3.Angle(toStart, hit.normal) * Mathf.Deg2Rad);
                // Snell's law with an outside index of 1: sin(refraction) = sin(incidence) / ZSL.
                // Because ZSL divides, the argument stays at or below 1 when ZSL is at least 1.
                refractAngle = Mathf.Asin(sinIn / ZSL) * Mathf.Rad2Deg;
                Angle_R = Vector3.Angle(toStart, hit.normal);
                Angle_Z = refractAngle;
                // Difference between incidence and refraction angles; rotating the incoming
                // direction by this amount toward the inward normal gives the refracted direction.
                angle = Vector3.Angle(toStart, hit.normal) - refractAngle;
                inDirection = Vector3.RotateTowards(-toStart, -hit.normal, angle * Mathf.Deg2Rad, 0);
                // Starts the next cast 0.0001 past the entry point along the original ray, which
                // relies on slot 0's position being the ray origin.
                Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                Hit_Point = hit.point;
                OldNormal = hit.normal;
                Hit_name = hit.collider.name;
                // Both counters advance before use, so the first spawned segment and the first
                // annotation set use index 1.
                JiGuangNumber++;
                FZXNumber++;

                ray = new Ray(Ray_star, inDirection);
                RaycastHit innerHit;
                // On a hit, hit is replaced by the inner result, and the label orientation checks
                // below read that collider's name instead of the entry surface's.
                if (Physics.Raycast(ray, out innerHit, 1000, ~Mask))
                {
                    hit = innerHit;
                    // Looks up a segment left by an earlier frame under the same name; if none
                    // exists, the block below creates one.
                    JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "JiGuang" + JiGuangNumber);
                }
                if (JiGuangClone[JiGuangNumber] == null)
                {
                    JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Prefabs/GXShuFlash")) as GameObject;
                    JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "JiGuang" + JiGuangNumber;
                    JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                }
                JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                // Length 1000 is provisional; the next loop step shortens it to the next hit or
                // leaves it at 1000 on a miss.
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

                // Rotating toStart toward the normal by half their angle gives the bisector of the
                // incidence angle, where the arc's middle control point goes.
                AngleRay_R = Vector3.RotateTowards(toStart, OldNormal, Vector3.Angle(toStart, OldNormal) * Mathf.Deg2Rad / 2, 0);
                // Bisector of the refraction angle, between the refracted direction and the inward
                // normal.
                AngleRay_F = Vector3.RotateTowards(inDirection, -OldNormal, refractAngle / 2 * Mathf.Deg2Rad, 0);
                Normal_Ray = new Ray(Hit_Point, OldNormal);
                R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                R_Ray = new Ray(Hit_Point, toStart);
                F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                F_Ray = new Ray(Hit_Point, inDirection);
                // With labelDistance at 1, the clamps below always return their upper bound: 0.1
                // for the end points, 0.11 for the middle point and the F label.
                labelDistance = 1;

                // Arc radius grows with the beam length but stays within 0.01 to 0.1; e.g. length
                // 0.4 gives 0.05.
                Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));
                Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f));
                Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));

                // Negative distance puts the refraction arc's start on the inward side of the
                // normal.
                Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(labelDistance * 100, 0.04f, 0.1f));
                Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(labelDistance * 120, 0.042f, 0.11f));
                Pos2_F = F_Ray.GetPoint(Mathf.Clamp(labelDistance * 100, 0.04f, 0.1f));

                AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "Line" + FZXNumber);
                if (AngleLine_R[FZXNumber] == null)
                {
                    AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Prefabs/Line3")) as GameObject;
                    AngleLine_R[FZXNumber].name = gmeObjMain.name + "Line" + FZXNumber;
                    AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                // Must be set before Subline_R writes vertices 0 to 20.
                AngleLineRenderer_R[FZXNumber].SetVertexCount(21);

                controlPoints_R[0] = Pos0_R;
                controlPoints_R[1] = Pos1_R;
                controlPoints_R[2] = Pos2_R;
                // Subline_R reads controlPoints_R and the renderer at FZXNumber, so both must be
                // assigned first.
                Subline_R();

                R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "TEXT_R" + FZXNumber);
                if (R_Text[FZXNumber] == null)
                {
                    R_Text[FZXNumber] = Instantiate(Resources.Load("Prefabs/R_angle")) as GameObject;
                    R_Text[FZXNumber].name = gmeObjMain.name + "TEXT_R" + FZXNumber;
                    R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                }
                // The label sits 0.02 beyond the arc's middle control point along the incidence
                // bisector.
                R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.02f);
                if (R_Text[FZXNumber].transform.parent == null)
                {
                    R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                // hit now holds the result of the ray cast inside the block, or the entry hit if
                // that cast missed. The label faces toward or away from whichever named collider it holds.
                if (hit.collider.name == "Shou")
                {
                    R_Text[FZXNumber].transform.forward = R_Text[FZXNumber].transform.position - hit.point;
                }
                if (hit.collider.name == "ZXQ")
                {
                    R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZGLPMJ")
                {
                    R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZhuJJZ")
                {
                    R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                }
                // The entry label shows Angle_R to one decimal place.
                R_text[FZXNumber].text = Angle_R.ToString("0.0") + " °";

                AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "TEXTLINE_F" + FZXNumber);
                if (AngleLine_F[FZXNumber] == null)
                {
                    AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Prefabs/Line3F")) as GameObject;
                    AngleLine_F[FZXNumber].name = gmeObjMain.name + "TEXTLINE_F" + FZXNumber;
                    AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                AngleLineRenderer_F[FZXNumber].SetVertexCount(21);

                controlPoints_F[0] = Pos0_F;
                controlPoints_F[1] = Pos1_F;
                controlPoints_F[2] = Pos2_F;
                Subline_F();

                F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "TEXT_F" + FZXNumber);
                if (F_Text[FZXNumber] == null)
                {
                    F_Text[FZXNumber] = Instantiate(Resources.Load("Prefabs/F_angle")) as GameObject;
                    F_Text[FZXNumber].name = gmeObjMain.name + "TEXT_F" + FZXNumber;
                    F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                }
                F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(labelDistance * 120, 0.022f, 0.11f) + 0.05f);
                if (F_Text[FZXNumber].transform.parent == null)
                {
                    F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                if (hit.collider.name == "Shou")
                {
                    F_Text[FZXNumber].transform.forward = F_Text[FZXNumber].transform.position - hit.point;
                }
                if (hit.collider.name == "ZXQ")
                {
                    F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZGLPMJ")
                {
                    F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZhuJJZ")
                {
                    F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                }
                // The refraction label shows Angle_Z, the refraction angle from Snell's law.
                F_text[FZXNumber].text = Angle_Z.ToString("0.0") + " °";

                NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "NormalAngle" + FZXNumber);
                if (NormalLine[FZXNumber] == null)
                {
                    NormalLine[FZXNumber] = Instantiate(Resources.Load("Prefabs/NormalAngle")) as GameObject;
                    NormalLine[FZXNumber].name = gmeObjMain.name + "NormalAngle" + FZXNumber;
                    NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                NormalLine[FZXNumber].transform.position = Hit_Point;
                // Pos0_R lies on the normal ray, so looking at it aligns the normal line with the
                // surface normal.
                NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10);

                // Grows the loop bound so the next iteration traces the ray inside the object.
                nReflections++;
            }
            else
            {
                // Casts the ray built in the previous step from just inside or on the surface.
                if (!Physics.Raycast(ray, out hit, 1000, ~Mask))
                {
                    // A miss leaves the current segment at full length and, since nReflections is
                    // not raised, ends the loop.
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
                    continue;
                }
                if (hit.collider.name != "SD")
                {
                    // Any other collider stops the beam there and ends the loop.
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    continue;
                }
                // Hitting the previous surface point again ends the trace.
                if (Hit_Point == hit.point)
                {
                    continue;
                }

                // Length of the stretch between the previous surface point and this one, used for
                // this segment and the reflected-side arc radius.
                length = Vector3.Distance(Hit_Point, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

                // Sine of the angle between the reversed travel direction and this surface's
                // normal.
                sinHit = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                if (index == 1)
                {
                    Angle = sinHit;
                }
                // Snell's law leaving the medium: sin(out) = sinHit × ZSL. E.g. sinHit 0.333 with
                // ZSL 1.5 gives 0.5, so outAngle is 30° and angle is 30 − 19.47 = 10.53°. When the
                // product exceeds 1, Asin returns NaN, which only the refraction branch would use.
                outAngle = Mathf.Asin(sinHit * ZSL) * Mathf.Rad2Deg;
                angle = outAngle - Mathf.Asin(sinHit) * Mathf.Rad2Deg;
                // Built before inDirection changes, so it points back along the incoming stretch
                // for the arc's end point.
                R_Ray = new Ray(hit.point, -inDirection);

                // An exact product of 1 skips both branches; inDirection and both bisectors then
                // keep their previous values.
                if (sinHit * ZSL != 1)
                {
                    // E.g. sinHit 0.8 with ZSL 1.5 gives 1.2, so the ray reflects instead of
                    // leaving.
                    if (sinHit * ZSL > 1)
                    {
                        //全反射
                        IsQuanFanShe = true;
                        // Turning the travel direction toward the normal by 180° minus twice the
                        // incidence angle mirrors it about the surface.
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0);
                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2 * (90 - Mathf.Asin(sinHit) * Mathf.Rad2Deg) + Mathf.Asin(sinHit) * Mathf.Rad2Deg / 2) * Mathf.Deg2Rad, 0);
                        AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(sinHit) * Mathf.Rad2Deg / 2 * Mathf.Deg2Rad, 0);
                    }
                    else
                    {
                        IsQuanFanShe = false;
                        // Rotates by the refraction-minus-incidence difference, bending the ray to
                        // outAngle on the far side.
                        inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0);
                        AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(sinHit) * Mathf.Rad2Deg / 2 + angle) * Mathf.Deg2Rad, 0);
                        // Bisector between the outgoing ray and the outward normal, turned by half
                        // of outAngle.
                        AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, outAngle / 2 * Mathf.Deg2Rad, 0);
                    }
                }

                if (IsQuanFanShe)
                {
                    // A reflected ray restarts exactly at the surface point; a refracted one
                    // restarts 0.0001 past it so the next cast begins beyond this surface.
                    Ray_star = hit.point;
                }
                else
                {
                    Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                }
                Hit_name = hit.collider.name;
                Hit_Point = hit.point;
                OldNormal = hit.normal;
                JiGuangNumber++;
                FZXNumber++;

                ray = new Ray(Ray_star, inDirection);
                Normal_Ray = new Ray(Hit_Point, OldNormal);
                R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
                F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
                F_Ray = new Ray(Hit_Point, inDirection);

                // Hit_Point was just set to hit.point, so this distance is 0 and segment becomes
                // 0.5; the clamps below then give 0.5 / 8 = 0.0625 and 0.5 / 7 ≈ 0.071.
                segment = Vector3.Distance(Hit_Point, hit.point);
                if (segment == 0)
                {
                    segment = 0.5f;
                }

                // Inner arcs use a 0.03 lower bound instead of the entry's 0.01.
                Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));
                Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.032f, 0.1f));
                Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));

                // The reflected ray stays on the incident side, so its arc starts on the same side
                // of the normal; a refracted ray's arc starts on the opposite side.
                if (IsQuanFanShe)
                {
                    Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(segment / 8, 0.04f, 0.1f));
                }
                else
                {
                    Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(segment / 8, 0.04f, 0.1f));
                }
                Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(segment / 7, 0.042f, 0.11f));
                Pos2_F = F_Ray.GetPoint(Mathf.Clamp(segment / 8, 0.04f, 0.1f));

                AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "Line" + FZXNumber);
                if (AngleLine_R[FZXNumber] == null)
                {
                    AngleLine_R[FZXNumber] = Instantiate(Resources.Load("Prefabs/Line3")) as GameObject;
                    AngleLine_R[FZXNumber].name = gmeObjMain.name + "Line" + FZXNumber;
                    AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
                AngleLineRenderer_R[FZXNumber].SetVertexCount(21);

                controlPoints_R[0] = Pos0_R;
                controlPoints_R[1] = Pos1_R;
                controlPoints_R[2] = Pos2_R;
                Subline_R();

                R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "TEXT_R" + FZXNumber);
                if (R_Text[FZXNumber] == null)
                {
                    R_Text[FZXNumber] = Instantiate(Resources.Load("Prefabs/R_angle")) as GameObject;
                    R_Text[FZXNumber].name = gmeObjMain.name + "TEXT_R" + FZXNumber;
                    R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                }
                R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.03f);
                if (R_Text[FZXNumber].transform.parent == null)
                {
                    R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                // At inner surfaces the "Shou" and "ZXQ" cases face the label the opposite way
                // from the entry surface.
                if (hit.collider.name == "Shou")
                {
                    R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZXQ")
                {
                    R_Text[FZXNumber].transform.forward = R_Text[FZXNumber].transform.position - hit.point;
                }
                if (hit.collider.name == "ZGLPMJ")
                {
                    R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZhuJJZ")
                {
                    R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
                }
                // The inner label shows the incidence angle in degrees, recovered from sinHit.
                R_text[FZXNumber].text = (Mathf.Asin(sinHit) * Mathf.Rad2Deg).ToString("0.0") + " °";

                AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "TEXTLINE_F" + FZXNumber);
                if (AngleLine_F[FZXNumber] == null)
                {
                    AngleLine_F[FZXNumber] = Instantiate(Resources.Load("Prefabs/Line3F")) as GameObject;
                    AngleLine_F[FZXNumber].name = gmeObjMain.name + "TEXTLINE_F" + FZXNumber;
                    AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
                AngleLineRenderer_F[FZXNumber].SetVertexCount(21);

                controlPoints_F[0] = Pos0_F;
                controlPoints_F[1] = Pos1_F;
                controlPoints_F[2] = Pos2_F;
                Subline_F();

                F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "TEXT_F" + FZXNumber);
                if (F_Text[FZXNumber] == null)
                {
                    F_Text[FZXNumber] = Instantiate(Resources.Load("Prefabs/F_angle")) as GameObject;
                    F_Text[FZXNumber].name = gmeObjMain.name + "TEXT_F" + FZXNumber;
                    F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
                }
                // segment × 120 is 60 here, so the clamp always returns 0.11.
                F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(segment * 120, 0.022f, 0.11f));
                if (F_Text[FZXNumber].transform.parent == null)
                {
                    F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                if (hit.collider.name == "Shou")
                {
                    F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZXQ")
                {
                    F_Text[FZXNumber].transform.forward = F_Text[FZXNumber].transform.position - hit.point;
                }
                if (hit.collider.name == "ZGLPMJ")
                {
                    F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                }
                if (hit.collider.name == "ZhuJJZ")
                {
                    F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
                }
                // After reflection, the second label shows the reflection angle, equal to the
                // incidence angle; otherwise it shows outAngle.
                if (IsQuanFanShe)
                {
                    F_text[FZXNumber].text = (Mathf.Asin(sinHit) * Mathf.Rad2Deg).ToString("0.0") + " °";
                }
                else
                {
                    F_text[FZXNumber].text = outAngle.ToString("0.0") + " °";
                }

                NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "NormalAngle" + FZXNumber);
                if (NormalLine[FZXNumber] == null)
                {
                    NormalLine[FZXNumber] = Instantiate(Resources.Load("Prefabs/NormalAngle")) as GameObject;
                    NormalLine[FZXNumber].name = gmeObjMain.name + "NormalAngle" + FZXNumber;
                    NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
                }
                NormalLine[FZXNumber].transform.position = Hit_Point;
                NormalLine[FZXNumber].transform.LookAt(Pos0_R);
                NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10);

                // Spawns or reuses the segment that leaves this surface; its length is fixed on
                // the next loop step or stays 1000.
                JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "JiGuang" + JiGuangNumber);
                if (JiGuangClone[JiGuangNumber] == null)
                {
                    JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("Prefabs/GXShuFlash")) as GameObject;
                    JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "JiGuang" + JiGuangNumber;
                    JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
                }
                JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
                JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1f));
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

                nReflections++;
            }
        }
    }

    /// <summary>
    /// Runs one full trace per frame: builds the ray and mask, resets the counters, traces or draws
    /// a single straight beam, then destroys objects left over from earlier, longer traces. Only an
    /// "SD" first hit enters ZheSheLine; any other hit trims slot 0, and a miss stretches it to
    /// 1000.
    /// </summary>
    public void RayDetection()
    {
        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);

        // Unity raycasts take a bitmask of layers to include; inverting this mask below means
        // these five layers are ignored.
        Mask = 1 << LayerMask.NameToLayer("IngoreRay") | 1 << LayerMask.NameToLayer("GuangXianInstance") | 1 << LayerMask.NameToLayer("LXYJQ") | 1 << LayerMask.NameToLayer("shou") | 1 << LayerMask.NameToLayer("pianzhenlian");

        // Counters restart each frame so indices and names line up with the same objects as the
        // previous frame.
        JiGuangNumber = 0;
        FZXNumber = 0;

        if (Physics.Raycast(ray, out hit, 1000, ~Mask))
        {
            if (hit.collider.name == "SD")
            {
                // The refractive index comes from the hit object's ZheSheLv_S component.
                ObjZheSheLv_S = hit.collider.transform.GetComponent<ZheSheLv_S>();
                N_ZheSheLv = ObjZheSheLv_S.N;
                ZheSheLine(N_ZheSheLv, gameObject.transform.position);
            }
            else
            {
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }

        // Keeps the largest count reached, so the loops below can reach every index ever filled.
        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }

        // Destroys segments above the current count; e.g. last frame 4, this frame 2 destroys
        // slots 4 and 3.
        for (int i = JiGuangNumberEnd; i > JiGuangNumber; i--)
        {
            Destroy(JiGuangClone[i]);
        }
        // Slot 200 is destroyed only when the trace produced no segment beyond this object.
        if (JiGuangNumber == 0)
        {
            Destroy(JiGuangClone[200]);
        }

        if (FZXBool)
        {
            for (int h = FZXNumberEnd; h > FZXNumber; h--)
            {
                Destroy(AngleLine_R[h]);
            }
            for (int h = FZXNumberEnd; h > FZXNumber; h--)
            {
                Destroy(AngleLine_F[h]);
            }
            for (int h = FZXNumberEnd; h > FZXNumber; h--)
            {
                Destroy(NormalLine[h]);
            }
            for (int h = FZXNumberEnd; h > FZXNumber; h--)
            {
                Destroy(R_Text[h]);
            }
            for (int h = FZXNumberEnd; h > FZXNumber; h--)
            {
                Destroy(F_Text[h]);
            }
        }
        else
        {
            // When annotations are off, every index from 1 up is destroyed, including the ones
            // ZheSheLine just created this frame.
            for (int h = FZXNumberEnd; h > 0; h--)
            {
                Destroy(AngleLine_R[h]);
            }
            for (int h = FZXNumberEnd; h > 0; h--)
            {
                Destroy(AngleLine_F[h]);
            }
            for (int h = FZXNumberEnd; h > 0; h--)
            {
                Destroy(NormalLine[h]);
            }
            for (int h = FZXNumberEnd; h > 0; h--)
            {
                Destroy(R_Text[h]);
            }
            for (int h = FZXNumberEnd; h > 0; h--)
            {
                Destroy(F_Text[h]);
            }
        }
    }

    /// <summary>
    /// Toggles whether angle annotations survive RayDetection's cleanup from the next trace on.
    /// </summary>
    public void FZXOFF_ON()
    {
        FZXBool = !FZXBool;
    }

    /// <summary>
    /// Destroys beam segments indexed above Num and annotations above Num (above 0 when FZXBool is
    /// false). Raising FZXNumberEnd first keeps the annotation bound at least Num.
    /// </summary>
    public void CleanGuangXian(int Num)
    {
        if (FZXNumberEnd < Num)
        {
            FZXNumberEnd = Num;
        }

        int i = JiGuangNumberEnd;
        while (i > Num)
        {
            Destroy(JiGuangClone[i]);
            i--;
        }

        // With annotations off, the lower bound drops to 0 so every annotation from index 1 up
        // goes.
        int lower = FZXBool ? Num : 0;

        int g = FZXNumberEnd;
        while (g > lower)
        {
            Destroy(AngleLine_R[g]);
            g--;
        }
        int e = FZXNumberEnd;
        while (e > lower)
        {
            Destroy(AngleLine_F[e]);
            e--;
        }
        int c = FZXNumberEnd;
        while (c > lower)
        {
            Destroy(NormalLine[c]);
            c--;
        }
        int d = FZXNumberEnd;
        while (d > lower)
        {
            Destroy(R_Text[d]);
            d--;
        }
        int f = FZXNumberEnd;
        while (f > lower)
        {
            Destroy(F_Text[f]);
            f--;
        }
    }

    /// <summary>
    /// Recovers the refractive index from the entry angles as sin(Angle_R) / sin(Angle_Z); e.g. 30°
    /// and 19.47° give 0.5 / 0.333 ≈ 1.5. Returns 0 while either angle is 0.
    /// </summary>
    public float ReturnZheSheLv()
    {

        if (Angle_R == 0 || Angle_Z == 0)
        {
            return 0;
        }
        else
            return UnityEngine.Mathf.Sin(Angle_R * Mathf.Deg2Rad) / UnityEngine.Mathf.Sin(Angle_Z * Mathf.Deg2Rad);
    }

    /// <summary>
    /// Maps an angle in degrees to a value: linear 0 to 60 up to 30°, then linear from 60 at 30° to
    /// 255 at the critical angle asin(1 / n). For n = 1.5 the critical angle is about 41.81°, so
    /// 36° gives 60 + 6 × 195 / 11.81 ≈ 159.1.
    /// </summary>
    public float ReturnColor_a(float angle, float n)
    {
        if (angle <= 30)
            return angle * 2;
        else
        {
            float angle2 = UnityEngine.Mathf.Asin(1 / n) * Mathf.Rad2Deg;
            return 60 + (angle - 30) * (195f / (angle2 - 30));
        }
    }

    /// <summary>
    /// Writes 21 evenly spaced points of the curve through controlPoints_R into the renderer at the
    /// current FZXNumber, with t stepping by 1/20 from 0 to 1. t2 stays 0, so all three control
    /// points are always used.
    /// </summary>
    private void Subline_R()
    {
        int i;
        float t;
        int t2 = 0;
        Vector3 Pos_R;

        for (i = 0; i <= LineSize; i++)
        {
            t = i / (float)LineSize;
            t2 = 0;
            Pos_R = CalculateCubicBezierPoint(t, controlPoints_R[t2 + 0], controlPoints_R[t2 + 1], controlPoints_R[t2 + 2]);

            AngleLineRenderer_R[FZXNumber].SetPosition(i, Pos_R);
        }
    }
    /// <summary>
    /// Same sampling as Subline_R, using controlPoints_F and the F renderer at FZXNumber.
    /// </summary>
    private void Subline_F()
    {
        int i;
        float t;
        int t2 = 0;
        Vector3 Pos_F;

        for (i = 0; i <= LineSize; i++)
        {
            t = i / (float)LineSize;
            t2 = 0;
            Pos_F = CalculateCubicBezierPoint(t, controlPoints_F[t2 + 0], controlPoints_F[t2 + 1], controlPoints_F[t2 + 2]);

            AngleLineRenderer_F[FZXNumber].SetPosition(i, Pos_F);
        }
    }

   /// <summary>
   /// Blends three points as (1−t)²·p0 + 2(1−t)t·p1 + t²·p2: t = 0 returns p0, t = 1 returns p2,
   /// and t = 0.5 returns 0.25·p0 + 0.5·p1 + 0.25·p2. The curve passes through the end points and
   /// is pulled toward p1.
   /// </summary>
   private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u;
        float tt;
        Vector3 p;

        u = 1.0f - t; tt = t * t;

        p = u * u * p0;
        p += 2 * u * t * p1;
        p += tt * p2;

        return p;
    }
}
