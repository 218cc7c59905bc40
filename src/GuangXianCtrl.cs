/*
 * Traces a laser beam from this object each frame through a refracting medium and draws it as a
 * chain of stretched beam objects, with angle arcs, normals and degree labels at the surfaces it
 * crosses. Update calls RayDetection, which casts the first ray on the Water layer, reads the
 * refractive index from the hit collider and hands control to ZheSheLine. ZheSheLine walks the
 * beam surface by surface, applying Snell's law on entry and exit, and total internal reflection
 * where the sine would exceed one. The ray, hit point, normal, counters and object arrays are
 * shared fields that each step leaves for the next. Afterwards RayDetection destroys the beams and
 * markers whose index lies above this frame's count, using high-water marks kept across frames.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class GuangXianCtrl : MonoBehaviour
{
	private GameObject ParentGamobj;
	//放射光线缩放
	public float scale;
	private ZheSheLv_S ObjZheSheLv_S;
	/// <summary>
	/// Slot 0 holds this object itself, set in Awake. Slots 1 upward hold the refracted segments in
	/// trace order. Slot 200 is kept for the reflected beam of LightScene_B, so a trace must stay
	/// below 200 segments.
	/// </summary>
	private GameObject[] JiGuangClone = new GameObject[201];
	private float length = 0f;
	private float angle;
	//入射角
	public float Angle_R;
	//折射角
	public float Angle_Z;
	public float N;//折射率
	/// <summary>
	/// Loop bound for ZheSheLine. It is reset to 1 on each call and raised by one for every surface
	/// handled, so the loop runs one step past the last processed surface.
	/// </summary>
	public int nReflections = 1;
	//光线反射的次数
	private int JiGuangNumber = 0;
	//光线数量编号
	private int FZXNumber = 0;
	//反射线数量编号
	private int JiGuangNumberEnd;
	//光线数量终编号
	private int FZXNumberEnd;
	//反射线数量终编号
	private string Hit_name;
	private string Hit_father;
	/// <summary>
	/// When true, only markers above the current surface count are removed each frame. When false,
	/// RayDetection removes all of them, including those rebuilt in the same frame.
	/// </summary>
	public bool FZXBool = false;
	/// <summary>
	/// Set per exit surface. It also chooses where the next segment starts and which side of the
	/// normal the second arc is drawn on.
	/// </summary>
	private bool IsQuanFanShe = false;
	//是否全反射
	private Ray Normal_Ray;
	private Ray R_Half_Ray;
	private Ray R_Ray;
	private Ray F_Half_Ray;
	private Ray F_Ray;
	/// <summary>
	/// Number of segments in each angle arc, so the LineRenderers get LineSize + 1 = 21 vertices.
	/// </summary>
	private int LineSize = 20;
	private GameObject[] AngleLine_R;
	private GameObject[] AngleLine_F;
	private GameObject[] NormalLine;
	private GameObject[] R_Text;
	private GameObject[] F_Text;
	private TextMesh[] R_text;
	private TextMesh[] F_text;
	//折射光线和反射光线角度值的字体
	private LineRenderer[] AngleLineRenderer_R;
	private LineRenderer[] AngleLineRenderer_F;
	//光线的射线，射线的碰撞点信息
	private Ray ray;
	private RaycastHit hit;
	//射线判断所需的碰撞层
	private LayerMask Mask;
	//此对象本身
	private GameObject gmeObjMain;
	private bool CanClear = false;
	public float rusheangle;
	private Ray Newray;
	private Vector3 indirection;
	//折射计算：入射方向、下一段射线起点、击中点与法线
	private Vector3 inDirection, Ray_star, Hit_Point, OldNormal;
	//角度曲线：两条角平分线方向、三个控制点
	private Vector3 AngleRay_R, AngleRay_F;
	/// <summary>
	/// Pos0 lies on the normal, Pos1 on the bisector and Pos2 on the beam, so the curve through
	/// them sweeps from the normal to the beam.
	/// </summary>
	private Vector3 Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F;
	/// <summary>
	/// Filled just before Subline_R and Subline_F run, which read them as the three curve points.
	/// </summary>
	public Vector3[] controlPoints_R = new Vector3[3];
	public Vector3[] controlPoints_F = new Vector3[3];

	/// <summary>
	/// Holds the sine, not the angle, of the first internal incidence, written on ZheSheLine step i
	/// == 1.
	/// </summary>
	public float Angle = 0;
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		nReflections = 1;
		gmeObjMain = gameObject;
		// Appends the shared counter from Lab3D so each instance gets a distinct name. Every
		// spawned beam and marker is found by this name as a prefix, so it must not change
		// afterwards.
		gmeObjMain.name = gameObject.name + Lab3D.ObjNameNO++;
		// Makes the source object beam segment 0, which RayDetection stretches when the ray misses
		// water.
		JiGuangClone[JiGuangNumber] = gmeObjMain;
	}

	//获得父级（目前最高父级）
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// ParentGamobj must be set before the first Update, because every spawned beam and marker
		// is parented to it.
		ParentGamobj = Lab3D.GetRootGameObjectFormChild(gameObject, 1);
	}
	//每帧执行射线判断
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		RayDetection();

	}
	//折射与反射光线的求解
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ZheSheLine(float ZSL, Vector3 StarPos)
	{
		// The loop bound grows inside the loop: each handled surface raises it by one. The loop
		// stops once a step neither enters water, nor hits a new collider, nor hits anything.
		nReflections = 1;
		for (int i = 0; i < nReflections; i++)
		{
			if (i == 0)
			{
				#region 第一束光进入介质
				// Step 0 uses the Water-only Mask set by RayDetection. A miss or a differently
				// named collider leaves nReflections at 1 and ends the trace.
				if (Physics.Raycast(ray, out hit, 1000, Mask) && hit.collider.name == "Water")
				{
					// Segment 0 (this object) is stretched along its local z to reach the entry
					// point.
					length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
					JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

					Vector3 toStar = StarPos - hit.point;
					// Incidence is measured between the normal and the direction back toward
					// StarPos, and the outside medium is taken to have index 1. Example: 45°
					// incidence with ZSL 1.5 gives sin 0.7071; divided by 1.5 that is 0.4714, so
					// the refraction angle is 28.13°.
					float sinIn = Mathf.Sin(Vector3.Angle(toStar, hit.normal) * Mathf.Deg2Rad);
					float angleZ = Mathf.Asin(sinIn / ZSL) * Mathf.Rad2Deg;
					Angle_R = Vector3.Angle(toStar, hit.normal);
					Angle_Z = angleZ;
					// The deviation is 45 - 28.13 = 16.87° in the example. Rotating the incoming
					// direction that far toward -normal gives the refracted direction.
					angle = Vector3.Angle(toStar, hit.normal) - angleZ;
					inDirection = Vector3.RotateTowards(-toStar, -hit.normal, angle * Mathf.Deg2Rad, 0);
					// Starts the next ray 0.0001 past the surface so the following cast does not
					// report this same entry point.
					Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
					Hit_Point = hit.point;
					OldNormal = hit.normal;
					// Remembered so the next step can tell a new surface from this one.
					Hit_name = hit.collider.name;
					JiGuangNumber++;
					FZXNumber++;
					ray = new Ray(Ray_star, inDirection);

					// The arcs, labels and normal for the entry surface are drawn only in
					// LightScene_A.
					if (SceneManager.GetActiveScene().name == "LightScene_A")
					{
						// Half-way rotations give the bisectors of the incidence and refraction
						// angles, which serve as the middle point of each arc.
						AngleRay_R = Vector3.RotateTowards(toStar, OldNormal, Vector3.Angle(toStar, OldNormal) * Mathf.Deg2Rad / 2, 0);
						AngleRay_F = Vector3.RotateTowards(inDirection, -OldNormal, angleZ / 2 * Mathf.Deg2Rad, 0);
						Normal_Ray = new Ray(Hit_Point, OldNormal);
						R_Half_Ray = new Ray(Hit_Point, AngleRay_R);
						R_Ray = new Ray(Hit_Point, toStar);
						F_Half_Ray = new Ray(Hit_Point, AngleRay_F);
						F_Ray = new Ray(Hit_Point, inDirection);
						// Hit_Point was just set to hit.point, so dis is 0 here. The clamps below
						// therefore fall to their minimums, 0.04 and 0.042, giving fixed-size
						// refraction arcs, while the incidence arc scales with beam length between
						// 0.01 and 0.1.
						float dis = Vector3.Distance(Hit_Point, hit.point);
						Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));
						Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f));
						Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.01f, 0.1f));
						Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(dis * 100, 0.04f, 0.1f));
						Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(dis * 120, 0.042f, 0.11f));
						Pos2_F = F_Ray.GetPoint(Mathf.Clamp(dis * 100, 0.04f, 0.1f));

						#region 入射角
						// Markers are found by name first, so those from earlier frames are
						// reused. A prefab is loaded and instantiated only when none exists for
						// this index.
						AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
						if (AngleLine_R[FZXNumber] == null)
						{
							AngleLine_R[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/AngleLine_R")) as GameObject;
							AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
							AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						// The renderer must be fetched and sized before Subline_R runs, because
						// that method writes into AngleLineRenderer_R at the current FZXNumber.
						AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
						AngleLineRenderer_R[FZXNumber].SetVertexCount(LineSize + 1);
						controlPoints_R[0] = Pos0_R;
						controlPoints_R[1] = Pos1_R;
						controlPoints_R[2] = Pos2_R;
						Subline_R();

						R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
						if (R_Text[FZXNumber] == null)
						{
							R_Text[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/ReflectedAngle")) as GameObject;
							R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
							// The TextMesh reference is cached only when the label is created. A
							// label found by name keeps the reference stored on the frame it was
							// made.
							R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "ReflectedAngle_TM").GetComponent<TextMesh>();
						}
						R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.02f);
						if (R_Text[FZXNumber].transform.parent == null)
						{
							R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						// For these collider names the label is turned toward or away from the hit
						// point. For any other name its orientation is left unchanged.
						if (hit.collider.name == "Crossing")
						{
							R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "StraightLight")
						{
							R_Text[FZXNumber].transform.forward = R_Text[FZXNumber].transform.position - hit.point;
						}
						if (hit.collider.name == "Surface3")
						{
							R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "Surface4")
						{
							R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
						}
						// The "#0.00" format gives two decimals, e.g. 45.00°.
						R_text[FZXNumber].text = Angle_R.ToString("#0.00") + "°";
						#endregion

						#region 折射角
						AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
						if (AngleLine_F[FZXNumber] == null)
						{
							AngleLine_F[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/AngleLine_F")) as GameObject;
							AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
							AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
						AngleLineRenderer_F[FZXNumber].SetVertexCount(LineSize + 1);
						controlPoints_F[0] = Pos0_F;
						controlPoints_F[1] = Pos1_F;
						controlPoints_F[2] = Pos2_F;
						Subline_F();

						F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
						if (null == F_Text[FZXNumber])
						{
							F_Text[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/ReflectedAngle")) as GameObject;
							F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
							F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "ReflectedAngle_TM").GetComponent<TextMesh>();
						}
						// With dis 0 the clamp yields 0.022, so the label sits 0.072 along the
						// refraction bisector.
						F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(dis * 120, 0.022f, 0.11f) + 0.05f);
						if (F_Text[FZXNumber].transform.parent == null)
						{
							F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						if (hit.collider.name == "Crossing")
						{
							F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "StraightLight")
						{
							F_Text[FZXNumber].transform.forward = F_Text[FZXNumber].transform.position - hit.point;
						}
						if (hit.collider.name == "Surface3")
						{
							F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "Surface4")
						{
							F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
						}
						F_text[FZXNumber].text = Angle_Z.ToString("#0.00") + "°";
						#endregion

						#region 法线
						NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine" + FZXNumber);
						if (NormalLine[FZXNumber] == null)
						{
							NormalLine[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/NormalPreFab")) as GameObject;
							NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine" + FZXNumber;
							NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						NormalLine[FZXNumber].transform.position = hit.point;
						// Pos0_R lies on the normal ray, so looking at it aligns the marker with
						// the surface normal. The z scale of 10 sets its length.
						NormalLine[FZXNumber].transform.LookAt(Pos0_R);
						NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10);
						#endregion
					}

					#region 折射光线
					// A refracted segment is named by its JiGuangNumber, so the segment at each
					// depth is reused every frame.
					JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_Refracted" + JiGuangNumber);
					if (null == JiGuangClone[JiGuangNumber])
					{
						JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("GuangXianPreFab/JiGuangPrefab")) as GameObject;
						JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_Refracted" + JiGuangNumber;
						JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
					}
					JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
					JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
					// Drawn 1000 long until the next step finds where it ends and shortens it.
					JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
					#endregion

					nReflections++;
				}
				#endregion
			}
			else
			{
				#region 介质内的光线
				// Inside the medium the cast uses every layer except Water, so it finds exit
				// surfaces rather than the water volume.
				if (Physics.Raycast(ray, out hit, 1000, ~Mask))
				{
					// A hit on a collider with the same name as the last surface is treated as the
					// end of the beam. The segment is only stretched and the loop stops.
					if (Hit_name != hit.collider.name)
					{
						length = Vector3.Distance(Hit_Point, hit.point);
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);

						// Here the beam leaves the medium, so Snell's law runs the other way:
						// sin(out) = sin(in) * ZSL. Example: 30° inside with ZSL 1.5 gives 0.75,
						// so the exit angle is 48.59° and the deviation is 18.59°.
						float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
						if (i == 1)
						{
							Angle = sinIn;
						}
						// When sinIn * ZSL exceeds 1, Mathf.Asin returns NaN. angleOut and angle
						// are then used only in the refraction branch, which is not taken.
						float angleOut = Mathf.Asin(sinIn * ZSL) * Mathf.Rad2Deg;
						angle = angleOut - Mathf.Asin(sinIn) * Mathf.Rad2Deg;
						R_Ray = new Ray(hit.point, -inDirection);

						// A product of exactly 1 runs neither branch, so inDirection and
						// IsQuanFanShe keep their values from the previous surface.
						if (sinIn * ZSL != 1)
						{
							if (sinIn * ZSL > 1)
							{
								#region 全反射
								IsQuanFanShe = true;
								// inDirection makes 180° minus the incidence with the normal.
								// Turning it by 180 - 2·incidence leaves it at the incidence angle
								// on the normal's side, which is the mirror direction. For
								// example, 50° incidence turns it by 80°.
								inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0);
								AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2 * (90 - Mathf.Asin(sinIn) * Mathf.Rad2Deg) + Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2) * Mathf.Deg2Rad, 0);
								AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2 * Mathf.Deg2Rad, 0);
								#endregion
							}
							else
							{
								#region 折射
								IsQuanFanShe = false;
								// Turning the beam by angleOut - incidence toward the normal
								// leaves it at angleOut from -normal, the exit direction.
								inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0);
								AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2 + angle) * Mathf.Deg2Rad, 0);
								AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, angleOut / 2 * Mathf.Deg2Rad, 0);

								if (SceneManager.GetActiveScene().name == "LightScene_B")
								{
									#region 反射光线
									// Slot 200 holds a single reflected beam that is created once
									// and re-enabled afterwards.
									if (JiGuangClone[200] == null)
									{
										JiGuangClone[200] = Instantiate(Resources.Load("GuangXianPreFab/JiGuangPrefab")) as GameObject;
										JiGuangClone[200].name = gmeObjMain.name + "_Reflected";
										JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
									}
									else
									{
										JiGuangClone[200].SetActive(true);
									}
									JiGuangClone[200].transform.position = hit.point;
									// The current segment's forward lies 180° minus the incidence
									// from the normal, so rusheangle equals 90 - incidence.
									// Turning by twice that mirrors the beam across the surface.
									rusheangle = Vector3.Angle(JiGuangClone[JiGuangNumber].transform.forward, hit.normal) - 90;
									indirection = Vector3.RotateTowards(JiGuangClone[JiGuangNumber].transform.forward, hit.normal, rusheangle * 2 * Mathf.Deg2Rad, 0);
									Newray = new Ray(hit.point, indirection);
									JiGuangClone[200].transform.LookAt(Newray.GetPoint(1));
									JiGuangClone[200].transform.localScale = new Vector3(scale, scale, 1000);
									// 90 - rusheangle recovers the incidence, which ReturnColor_a
									// maps to 0–255. Dividing by 255 gives the alpha, so the
									// reflection grows stronger as the incidence nears the
									// critical angle.
									JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0, ReturnColor_a(90 - rusheangle, N) / 255f);
									#endregion
								}
								#endregion
							}
						}

						if (IsQuanFanShe)
						{
							// After total reflection the next ray starts exactly on the surface.
							// After refraction it starts 0.0001 past it, measured along the old
							// ray.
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

						// Hit_Point was just assigned hit.point, so dis starts at 0 and becomes
						// 0.5. The second arc then uses 0.5/8 = 0.0625 and 0.5/7 ≈ 0.0714, and its
						// label uses 0.5*120 clamped to 0.11.
						float dis = Vector3.Distance(Hit_Point, hit.point);
						if (dis == 0)
						{
							dis = 0.5f;
						}
						Pos0_R = Normal_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));
						Pos1_R = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.032f, 0.1f));
						Pos2_R = R_Ray.GetPoint(Mathf.Clamp(length / 8, 0.03f, 0.1f));
						// A totally reflected beam stays on the normal's side, so the second arc
						// starts on the positive normal. A refracted one starts on the opposite
						// side.
						if (IsQuanFanShe)
						{
							Pos0_F = Normal_Ray.GetPoint(Mathf.Clamp(dis / 8, 0.04f, 0.1f));
						}
						else
						{
							Pos0_F = Normal_Ray.GetPoint(-Mathf.Clamp(dis / 8, 0.04f, 0.1f));
						}
						Pos1_F = F_Half_Ray.GetPoint(Mathf.Clamp(dis / 7, 0.042f, 0.11f));
						Pos2_F = F_Ray.GetPoint(Mathf.Clamp(dis / 8, 0.04f, 0.1f));

						#region 入射角
						AngleLine_R[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_R" + FZXNumber);
						if (AngleLine_R[FZXNumber] == null)
						{
							AngleLine_R[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/AngleLine_R")) as GameObject;
							AngleLine_R[FZXNumber].name = gmeObjMain.name + "_AngleLine_R" + FZXNumber;
							AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>();
						AngleLineRenderer_R[FZXNumber].SetVertexCount(LineSize + 1);
						controlPoints_R[0] = Pos0_R;
						controlPoints_R[1] = Pos1_R;
						controlPoints_R[2] = Pos2_R;
						Subline_R();

						R_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_R_Text" + FZXNumber);
						if (R_Text[FZXNumber] == null)
						{
							R_Text[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/ReflectedAngle")) as GameObject;
							R_Text[FZXNumber].name = gmeObjMain.name + "_R_Text" + FZXNumber;
							R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "ReflectedAngle_TM").GetComponent<TextMesh>();
						}
						R_Text[FZXNumber].transform.position = R_Half_Ray.GetPoint(Mathf.Clamp(length / 7, 0.012f, 0.11f) + 0.03f);
						if (R_Text[FZXNumber].transform.parent == null)
						{
							R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						if (hit.collider.name == "StraightLight")
						{
							R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "Crossing")
						{
							R_Text[FZXNumber].transform.forward = R_Text[FZXNumber].transform.position - hit.point;
						}
						if (hit.collider.name == "Surface3")
						{
							R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "Surface4")
						{
							R_Text[FZXNumber].transform.forward = hit.point - R_Text[FZXNumber].transform.position;
						}
						// Shows the internal incidence in degrees, recovered from sinIn.
						R_text[FZXNumber].text = (Mathf.Asin(sinIn) * Mathf.Rad2Deg).ToString("#0.00") + "°";
						#endregion

						#region 折射角或反射角
						AngleLine_F[FZXNumber] = GameObject.Find(gmeObjMain.name + "_AngleLine_F" + FZXNumber);
						if (AngleLine_F[FZXNumber] == null)
						{
							AngleLine_F[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/AngleLine_F")) as GameObject;
							AngleLine_F[FZXNumber].name = gmeObjMain.name + "_AngleLine_F" + FZXNumber;
							AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>();
						AngleLineRenderer_F[FZXNumber].SetVertexCount(LineSize + 1);
						controlPoints_F[0] = Pos0_F;
						controlPoints_F[1] = Pos1_F;
						controlPoints_F[2] = Pos2_F;
						Subline_F();

						F_Text[FZXNumber] = GameObject.Find(gmeObjMain.name + "_F_Text" + FZXNumber);
						if (null == F_Text[FZXNumber])
						{
							F_Text[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/ReflectedAngle")) as GameObject;
							F_Text[FZXNumber].name = gmeObjMain.name + "_F_Text" + FZXNumber;
							F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "ReflectedAngle_TM").GetComponent<TextMesh>();
						}
						F_Text[FZXNumber].transform.position = F_Half_Ray.GetPoint(Mathf.Clamp(dis * 120, 0.022f, 0.11f));
						if (F_Text[FZXNumber].transform.parent == null)
						{
							F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						if (hit.collider.name == "StraightLight")
						{
							F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "Crossing")
						{
							F_Text[FZXNumber].transform.forward = F_Text[FZXNumber].transform.position - hit.point;
						}
						if (hit.collider.name == "Surface3")
						{
							F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
						}
						if (hit.collider.name == "Surface4")
						{
							F_Text[FZXNumber].transform.forward = hit.point - F_Text[FZXNumber].transform.position;
						}
						// Under total reflection the reflection angle equals the incidence;
						// otherwise the exit angle is shown.
						if (IsQuanFanShe)
						{
							F_text[FZXNumber].text = (Mathf.Asin(sinIn) * Mathf.Rad2Deg).ToString("#0.00") + "°";
						}
						else
						{
							F_text[FZXNumber].text = angleOut.ToString("#0.00") + "°";
						}
						#endregion

						#region 法线
						NormalLine[FZXNumber] = GameObject.Find(gmeObjMain.name + "_NormalLine" + FZXNumber);
						if (NormalLine[FZXNumber] == null)
						{
							NormalLine[FZXNumber] = Instantiate(Resources.Load("GuangXianPreFab/NormalPreFab")) as GameObject;
							NormalLine[FZXNumber].name = gmeObjMain.name + "_NormalLine" + FZXNumber;
							NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
						}
						NormalLine[FZXNumber].transform.position = Hit_Point;
						NormalLine[FZXNumber].transform.LookAt(Pos0_R);
						NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 10);
						#endregion

						#region 出射光线
						JiGuangClone[JiGuangNumber] = GameObject.Find(gmeObjMain.name + "_Refracted" + JiGuangNumber);
						if (null == JiGuangClone[JiGuangNumber])
						{
							JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("GuangXianPreFab/JiGuangPrefab")) as GameObject;
							JiGuangClone[JiGuangNumber].name = gmeObjMain.name + "_Refracted" + JiGuangNumber;
							JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
						}
						JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
						JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);

						// Slot 200 is read only when this surface refracted in LightScene_B, where
						// the reflected beam was just placed; otherwise the segment stays opaque.
						bool hasReflected = !IsQuanFanShe && SceneManager.GetActiveScene().name == "LightScene_B";
						if (hasReflected && JiGuangClone[200] == null)
						{
							JiGuangClone[200] = Instantiate(Resources.Load("GuangXianPreFab/JiGuangPrefab")) as GameObject;
							JiGuangClone[200].name = gmeObjMain.name + "_Reflected";
							JiGuangClone[200].transform.SetParent(ParentGamobj.transform);
						}
						UnityEngine.Material material = JiGuangClone[JiGuangNumber].transform.GetComponent<MeshRenderer>().material;
						// In LightScene_B the exit segment gets the complement of the reflected
						// beam's alpha; a reflected alpha of 0.56, for example, leaves 0.44. In
						// every other case the segment is fully opaque.
						material.color = new Color(1, 0, 0, hasReflected ? (255 - JiGuangClone[200].transform.GetComponent<MeshRenderer>().material.color.a * 255f) / 255f : 1f);
						#endregion

						nReflections++;
					}
					else
					{
						// Stretches the current segment to the repeated hit without starting a new
						// surface.
						length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
						JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
					}
				}
				else
				{
					// With no hit inside the medium, the last segment is left at full length.
					JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
				}
				#endregion
			}
		}
	}

	#region 折射射线手绘
	/// <summary>
	/// Samples the curve through controlPoints_R at t = 0, 0.05, … 1 and writes the 21 points into
	/// the renderer at index FZXNumber. The renderer and its vertex count must already be set.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Subline_R()
	{
		int i = 0;
		float t = 0;
		int segmentIndex = 0;

		Vector3 point = Vector3.zero;
		while (i <= LineSize)
		{
			t = (float)i / LineSize;
			segmentIndex = 0;
			point = CalculateCubicBezierPoint(t, controlPoints_R[segmentIndex], controlPoints_R[segmentIndex + 1], controlPoints_R[segmentIndex + 2]);
			AngleLineRenderer_R[FZXNumber].SetPosition(i, point);
			i++;
		}
	}
	#endregion

	#region 反射射线手绘
	/// <summary>
	/// Same sampling for the second arc, reading controlPoints_F into AngleLineRenderer_F at
	/// FZXNumber.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Subline_F()
	{
		int i = 0;
		float t = 0;
		int segmentIndex = 0;
		Vector3 point = Vector3.zero;
		while (i <= LineSize)
		{
			t = (float)i / LineSize;
			segmentIndex = 0;
			point = CalculateCubicBezierPoint(t, controlPoints_F[segmentIndex], controlPoints_F[segmentIndex + 1], controlPoints_F[segmentIndex + 2]);
			AngleLineRenderer_F[FZXNumber].SetPosition(i, point);
			i++;
		}
	}
	#endregion

	#region 贝塞尔曲线的方程
	/// <summary>
	/// 贝塞尔曲线的方程
	/// </summary>
	/// <param name="t">当前比例,为0-1之间的值,无单位</param>
	/// <param name="p0">起始点</param>
	/// <param name="p1">控制点</param>
	/// <param name="p2">终点</param>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
	{
		// Evaluates (1-t)²·p0 + 2(1-t)t·p1 + t²·p2, a curve defined by three points. At t = 0.5
		// the weights are 0.25, 0.5 and 0.25, and at t = 0 and t = 1 it returns p0 and p2.
		float u = 1 - t;
		float tt = t * t;
		float uu = u * u;
		Vector3 p = uu * p0;
		p += 2 * u * t * p1;
		p += tt * p2;
		return p;
	}
	#endregion


	#region 光线长度的调整
	/// <summary>
	/// Runs every frame: it rebuilds the source ray, resets both counters, traces the beam, then
	/// clears objects beyond this frame's count. Mask is set here because ZheSheLine reads it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RayDetection()
	{
		ray = new Ray(gameObject.transform.position, gameObject.transform.forward);
		Mask = 1 << LayerMask.NameToLayer("Water");
		JiGuangNumber = 0;
		FZXNumber = 0;
		if (Physics.Raycast(ray, out hit, 1000, Mask))
		{
			if (hit.collider.name == "Water")
			{
				// The hit collider must carry ZheSheLv_S. Its N becomes both the public N and the
				// index passed to ZheSheLine.
				ObjZheSheLv_S = hit.collider.GetComponent<ZheSheLv_S>();
				N = ObjZheSheLv_S.N;
				ZheSheLine(N, transform.position);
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

		// The End values are high-water marks that never decrease, so the loops below cover every
		// index used so far.
		if (JiGuangNumberEnd < JiGuangNumber)
		{
			JiGuangNumberEnd = JiGuangNumber;
		}
		if (FZXNumberEnd < FZXNumber)
		{
			FZXNumberEnd = FZXNumber;
		}
		// Example: five segments earlier and two now destroys slots 5, 4 and 3. Slot 0, the
		// source, is never included.
		for (int a = JiGuangNumberEnd; a > JiGuangNumber; a--)
		{
			Destroy(JiGuangClone[a]);
		}
		// Slot 200 is removed whenever the beam did not enter water this frame.
		if (JiGuangNumber == 0)
		{
			Destroy(JiGuangClone[200]);
		}

		if (FZXBool)
		{
			for (int g = FZXNumberEnd; g > FZXNumber; g--)
			{
				Destroy(AngleLine_R[g]);
			}
			for (int h = FZXNumberEnd; h > FZXNumber; h--)
			{
				Destroy(AngleLine_F[h]);
			}
			for (int i = FZXNumberEnd; i > FZXNumber; i--)
			{
				Destroy(NormalLine[i]);
			}
			for (int j = FZXNumberEnd; j > FZXNumber; j--)
			{
				Destroy(R_Text[j]);
			}
			for (int k = FZXNumberEnd; k > FZXNumber; k--)
			{
				Destroy(F_Text[k]);
			}
		}
		else
		{
			// Destroys every marker from FZXNumberEnd down to 1, including those just rebuilt, so
			// with FZXBool false no angle markers remain.
			for (int b = FZXNumberEnd; b > 0; b--)
			{
				Destroy(AngleLine_R[b]);
			}
			for (int c = FZXNumberEnd; c > 0; c--)
			{
				Destroy(AngleLine_F[c]);
			}
			for (int d = FZXNumberEnd; d > 0; d--)
			{
				Destroy(NormalLine[d]);
			}
			for (int e = FZXNumberEnd; e > 0; e--)
			{
				Destroy(R_Text[e]);
			}
			for (int f = FZXNumberEnd; f > 0; f--)
			{
				Destroy(F_Text[f]);
			}
		}
	}
	#endregion
	#region 改变反射次数
	/// <summary>
	/// 改变反射次数
	/// </summary>
	/// <param name="Num">保留的数量</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CleanGuangXian(int Num)
	{
		// Keeps the first Num beams and markers and destroys the rest up to the stored high-water
		// marks. The marks stay unchanged, except that FZXNumberEnd is raised to Num.
		if (FZXNumberEnd < Num)
		{
			FZXNumberEnd = Num;
		}

		for (int a = JiGuangNumberEnd; a > Num; a--)
		{
			Destroy(JiGuangClone[a]);
		}

		if (FZXBool)
		{
			for (int g = FZXNumberEnd; g > Num; g--)
			{
				Destroy(AngleLine_R[g]);
			}
			for (int h = FZXNumberEnd; h > Num; h--)
			{
				Destroy(AngleLine_F[h]);
			}
			for (int i = FZXNumberEnd; i > Num; i--)
			{
				Destroy(NormalLine[i]);
			}
			for (int j = FZXNumberEnd; j > Num; j--)
			{
				Destroy(R_Text[j]);
			}
			for (int k = FZXNumberEnd; k > Num; k--)
			{
				Destroy(F_Text[k]);
			}
		}
		else
		{
			// Without FZXBool, every marker is removed regardless of Num.
			for (int b = FZXNumberEnd; b > 0; b--)
			{
				Destroy(AngleLine_R[b]);
			}
			for (int c = FZXNumberEnd; c > 0; c--)
			{
				Destroy(AngleLine_F[c]);
			}
			for (int d = FZXNumberEnd; d > 0; d--)
			{
				Destroy(NormalLine[d]);
			}
			for (int e = FZXNumberEnd; e > 0; e--)
			{
				Destroy(R_Text[e]);
			}
			for (int f = FZXNumberEnd; f > 0; f--)
			{
				Destroy(F_Text[f]);
			}
		}
	}
	#endregion
	//由入射角和折射角求折射率
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float ReturnZheSheLv()
	{
		// Uses the entry angles from the latest frame in which the beam entered water; 45° and
		// 28.13° give about 1.5. It returns 0 when either angle is 0 rather than dividing by sin
		// 0.
		if (Angle_R != 0 && Angle_Z != 0)
		{
			float Angle = Mathf.Sin(Angle_R * Mathf.Deg2Rad) / Mathf.Sin(Angle_Z * Mathf.Deg2Rad);
			return Angle;
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float ReturnColor_a(float angle, float n)
	{
		// Maps an incidence in degrees to 0–255. Up to 30° it doubles the angle (30° gives 60),
		// then rises linearly from 60 at 30° to 255 at the critical angle asin(1/n). Example with
		// n = 1.5: the critical angle is 41.81°, so 35° gives 60 + 5·195/11.81 ≈ 142.6.
		if (angle > 30)
		{
			float angle1 = Mathf.Asin(1 / n) * Mathf.Rad2Deg;
			float angle2 = 60 + (angle - 30) * (195 / (angle1 - 30));
			return angle2;
		}
		else
		{
			return angle * 2f;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FZXOFF_ON()
	{
		// Flipping this changes how RayDetection and CleanGuangXian remove the angle markers.
		FZXBool=!FZXBool;
	}
}
