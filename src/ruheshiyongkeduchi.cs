/*
 * Drives a Unity scene in which a ruler (zhichi) is placed against two book models, gmeZuoYeBen
 * and gmeKeBen, in two modes chosen by CameraMain_S.IsChange. Start records the initial poses of
 * the books, the ruler and the ruler's canvas, and ResetState restores those poses whenever Update
 * sees the mode flip. On each frame Update snaps the ruler's yaw to right angles and its position
 * to stored edge coordinates, and it eases the camera toward a fixed view or a close-up of the
 * ruler. The four measure buttons either pose the models directly or move the ruler and start the
 * CameraMove coroutine, which shares isCameraLock with Update.
 */
using System.Collections; 
using System.Collections.Generic; 
using UnityEngine; 
  
 
public partial class ruheshiyongkeduchi : MonoBehaviour 
{ 
 public UnityEngine.UI.Slider sd; 
 public Transform chizi; 
 public Transform O; 
 public GameObject dushu; 
 public UnityEngine.UI.Text txt; 
 public UnityEngine.UI.Text num;  
 public UnityEngine.UI.Text CHiDuShu; 
 public Transform zhichi; 
  [HideInInspector] public Transform dir;
 /// <summary>
 /// Initial poses recorded in Start and written back by ResetState, so Start must run before any
 /// mode change.
 /// </summary>
 private Vector3 vecCanvasZhiChi, vecZuoYeBenState, vecKeBenState, vecZhiChiState; 
 /// <summary>
 /// Edge coordinates in world units: Update pulls the ruler's x or z onto one of them when it comes
 /// within offsetDis.
 /// </summary>
 public float noteLeft, noteRight, noteUp, noteDown, bookLeft, bookRight, bookUp, bookDown;
 public Vector3 noteLengthPos, noteWidthPos, bookLengthPos, bookWidthPos; 
 private Vector3 angleKeBen, angleZuoYeBen, angleCanvasZhichi, offsetView; 
 /// <summary>
 /// Tolerance in degrees for snapping the ruler's yaw to a multiple of 90.
 /// </summary>
 public float offsetAngel = 10; 
 /// <summary>
 /// Distance tolerance for position snapping. With 0.01 and noteLeft = -0.3, an x of -0.295 is
 /// 0.005 away, so it is set to -0.3.
 /// </summary>
 public float offsetDis = 0.01f; 
 public UnityEngine.UI.Text viewButtonText; 
 [HideInInspector] public bool isFuShi = false; 
 [HideInInspector] public bool isCameraMove = false; 
 [HideInInspector] public bool isCameraLock = false; 
 public TCControler fangDaTc, tcZhiChi; 
 public Transform fangDaLookAt, cameraMain, fangDaCamera; 
 public float cameraRight, cameraUp; 
 public GameObject gmeZuoYeBen, gmeKeBen, gmePanelControl; 
 private GameObject gmeCanvasZhiChi; 
 /// <summary>
 /// isNeedResetState is raised on either mode transition and consumed once by Update, which then
 /// calls ResetState.
 /// </summary>
 private bool isModelPC = false, isModelVR, isNeedResetState; 
 
 void Start () 
 { 
  // Sets the lab's default camera pose, field of view and background before the scene camera is
  // set up below.
  Lab3D.labScene.initCameraPosition1 = new Vector3(-0, 0.5f, -0.9f); 
  Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.4f, 0); 
  Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value; 
  Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f); 
  Lab3D.currentSceneName = "Tissue"; 
  Lab3D.currentSceneTitleName = "A3-11实验一组合器件";   
  Lab3D.currentSceneNotesName = "A3-11实验Glove/A3-11实验一组合器件"; 
  Lab3D.titleNamePY = "组合器件(VR)"; 
  // Child 0 of fangDaLookAt is treated as the ruler's canvas; its pose is recorded below for
  // ResetState.
  gmeCanvasZhiChi = fangDaLookAt.transform.GetChild(0).gameObject; 
  tcZhiChi = zhichi.GetComponent<TCControler>(); 
  vecKeBenState = gmeKeBen.transform.position; 
  vecZuoYeBenState = gmeZuoYeBen.transform.position; 
  vecZhiChiState = zhichi.transform.position; 
  vecCanvasZhiChi = gmeCanvasZhiChi.transform.localPosition; 
  angleKeBen = gmeKeBen.transform.localEulerAngles; 
  angleZuoYeBen = gmeZuoYeBen.transform.localEulerAngles; 
  angleCanvasZhichi = gmeCanvasZhiChi.transform.localEulerAngles; 
  isModelPC = true; 
  // GameObject.Find returns null if no object named LookAtPoint exists, and GetComponent would
  // then throw.
  Lab3D.labScene.iniTCamrea(GameObject.Find("LookAtPoint").GetComponent<Camera>(), 1); 
  // Layout for the isModelPC state: child 0 is shown and children 1 to 4 are stacked 35 units
  // apart, from 35 down to -70.
  gmePanelControl.transform.GetChild(0).gameObject.SetActive(true); 
  gmePanelControl.transform.GetChild(1).localPosition = new Vector3(0f, 35f, 0f); 
  gmePanelControl.transform.GetChild(2).localPosition = new Vector3(0f, 0f, 0f); 
  gmePanelControl.transform.GetChild(3).localPosition = new Vector3(0f, -35f, 0f); 
  gmePanelControl.transform.GetChild(4).localPosition = new Vector3(0f, -70f, 0f); 
 } 
 
 void Update () 
 { 
  // Close-up offset: 0.2 units up plus 0.01 along the ruler's right axis. It is recomputed every
  // frame so it follows the ruler's rotation.
  offsetView = zhichi.right.normalized * 0.01f + Vector3.up * 0.2f; 
  if (Lab3D.mouseState != 1) 
  { 
   // Yaw snapping. With offsetAngel 10, a yaw of 93 gives 93 % 90 = 3, which is under 10, so the
   // yaw becomes (int)(93/90)*90 = 90. A yaw of 355 gives 85, which is over 80, so it becomes
   // (3+1)*90 = 360.
   if (zhichi.localEulerAngles.y % 90 < offsetAngel) 
   { 
    Transform tz2 = zhichi; 
    tz2.localEulerAngles = new Vector3(tz2.localEulerAngles.x, ((int)(tz2.localEulerAngles.y / 90)) * 90, tz2.localEulerAngles.z); 
   } 
   else if (zhichi.localEulerAngles.y % 90 > 90 - offsetAngel) 
   { 
    Transform tz2 = zhichi; 
    tz2.localEulerAngles = new Vector3(tz2.localEulerAngles.x, ((int)(tz2.localEulerAngles.y / 90) + 1) * 90, tz2.localEulerAngles.z); 
   } 
   fangDaTc.gameObject.layer = 0; 
  } 
  // JD_Tools.CameraMove is called every frame until its callback clears isCameraMove. The check on
  // isCameraLock leaves the camera to the CameraMove coroutine while that coroutine is running.
  if (isCameraMove && !isCameraLock) 
  { 
   if (isFuShi) 
   { 
    JD_Tools.CameraMove(zhichi.GetChild(0).position + offsetView, zhichi.GetChild(0).position, new JD_Tools.MoveEnd(() => 
    { 
     isCameraMove = false; 
    }), 5, 5); 
   } 
   else 
   { 
    JD_Tools.CameraMove(new Vector3(0, 0.5f, -0.9f), new Vector3(0, 0.4f, 0), new JD_Tools.MoveEnd(() => 
    { 
     isCameraMove = false; 
    }), 5, 5); 
   } 
  } 
  // Everything below, including mode switching and position snapping, runs only while
  // Lab3D.mouseState is 0.
  if (Lab3D.mouseState != 0) 
  { 
   return; 
  } 
  // Entering the IsChange mode: panel child 0 is hidden, the four remaining children are spaced
  // evenly around 0, the canvas is doubled in size and turned to yaw 90, and a reset is queued.
  if (isModelPC && CameraMain_S.IsChange) 
  { 
   isModelVR = true; 
   isModelPC = false; 
   isNeedResetState = true; 
   gmePanelControl.transform.GetChild(0).gameObject.SetActive(false); 
   gmePanelControl.transform.GetChild(1).localPosition = new Vector3(0f, 52.5f, 0f); 
   gmePanelControl.transform.GetChild(2).localPosition = new Vector3(0f, 17.5f, 0f); 
   gmePanelControl.transform.GetChild(3).localPosition = new Vector3(0f, -17.5f, 0f); 
   gmePanelControl.transform.GetChild(4).localPosition = new Vector3(0f, -52.5f, 0f); 
   gmeCanvasZhiChi.transform.localScale *= 2; 
   gmeCanvasZhiChi.transform.localEulerAngles = new Vector3(180, 90, 90); 
  } 
  if (isModelVR) 
  { 
   // The canvas rotation is set again on every frame in this mode.
   gmeCanvasZhiChi.transform.localEulerAngles = new Vector3(180, 90, 90); 
   // Leaving the mode undoes the layout and scale set at the switch. Halving the scale here
   // matches the doubling done on entry, and ResetState does not touch scale.
   if (!CameraMain_S.IsChange) 
   { 
    isModelVR = false; 
    isModelPC = true; 
    isNeedResetState = true; 
    gmePanelControl.transform.GetChild(0).gameObject.SetActive(true); 
    gmePanelControl.transform.GetChild(1).localPosition = new Vector3(0f, 35f, 0f); 
    gmePanelControl.transform.GetChild(2).localPosition = new Vector3(0f, 0f, 0f); 
    gmePanelControl.transform.GetChild(3).localPosition = new Vector3(0f, -35f, 0f); 
    gmePanelControl.transform.GetChild(4).localPosition = new Vector3(0f, -70f, 0f); 
    gmeCanvasZhiChi.transform.localScale /= 2; 
    gmeCanvasZhiChi.transform.localEulerAngles = new Vector3(180, 0, 90); 
   } 
  } 
  // The reset runs after either transition has set its layout, so it overrides model poses from
  // the previous mode.
  if (isNeedResetState) 
  { 
   isNeedResetState = false; 
   ResetState(); 
  } 
  if (CameraMain_S.IsChange) 
  { 
   // A book whose local yaw is above 45 is treated as turned, and fixed x targets are used for it.
   // Otherwise the inspector edge values are used.
   if (gmeZuoYeBen.transform.localEulerAngles.y > 45) 
   { 
    if (Mathf.Abs(zhichi.position.x + 0.3021f) < offsetDis) 
    { 
     zhichi.position = new Vector3(-0.3021f, zhichi.position.y, zhichi.position.z); 
    } 
    if (Mathf.Abs(zhichi.position.x + 0.0969f) < offsetDis) 
    { 
     zhichi.position = new Vector3(-0.0959f, zhichi.position.y, zhichi.position.z); 
    } 
   } 
   else 
   { 
    // In an else-if chain only the first target within range is applied.
    if (Mathf.Abs(zhichi.position.x - noteLeft) < offsetDis) 
    { 
     zhichi.position = new Vector3(noteLeft, zhichi.position.y, zhichi.position.z); 
    } 
    else if (Mathf.Abs(zhichi.position.x - noteRight) < offsetDis) 
    { 
     zhichi.position = new Vector3(noteRight, zhichi.position.y, zhichi.position.z); 
    } 
   } 
   if (gmeKeBen.transform.localEulerAngles.y > 45) 
   { 
    if (Mathf.Abs(zhichi.position.x - 0.32374f) < offsetDis) 
    { 
     zhichi.position = new Vector3(0.3244f, zhichi.position.y, zhichi.position.z); 
    } 
    if (Mathf.Abs(zhichi.position.x - 0.07629f) < offsetDis) 
    { 
     zhichi.position = new Vector3(0.0772f, zhichi.position.y, zhichi.position.z); 
    } 
   } 
   else 
   { 
    if (Mathf.Abs(zhichi.position.x - bookLeft) < offsetDis) 
    { 
     zhichi.position = new Vector3(bookLeft, zhichi.position.y, zhichi.position.z); 
    } 
    else if (Mathf.Abs(zhichi.position.x - bookRight) < offsetDis) 
    { 
     zhichi.position = new Vector3(0.2955f, zhichi.position.y, zhichi.position.z); 
    } 
   } 
  } 
  else 
  { 
   // % 360 makes a stored yaw of 360, as written by the snapping above, compare equal to 0.
   float angleY = zhichi.localEulerAngles.y % 360; 
   // The exact comparisons only succeed after the yaw snapping has set a multiple of 90. At 0 or
   // 180 the z edges are tried, and at 90 or 270 the x edges.
   if (angleY == 0 || angleY == 180) 
   { 
    if (Mathf.Abs(zhichi.position.z - noteUp) < offsetDis) 
    { 
     zhichi.position = new Vector3(zhichi.position.x, zhichi.position.y, noteUp); 
    } 
    else if (Mathf.Abs(zhichi.position.z - noteDown) < offsetDis) 
    { 
     zhichi.position = new Vector3(zhichi.position.x, zhichi.position.y, noteDown); 
    } 
    else if (Mathf.Abs(zhichi.position.z - bookUp) < offsetDis) 
    { 
     zhichi.position = new Vector3(zhichi.position.x, zhichi.position.y, bookUp); 
    } 
    else if (Mathf.Abs(zhichi.position.z - bookDown) < offsetDis) 
    { 
     zhichi.position = new Vector3(zhichi.position.x, zhichi.position.y, bookDown); 
    } 
   } 
   else if (angleY == 90 || angleY == 270) 
   { 
    if (Mathf.Abs(zhichi.position.x - bookLeft) < offsetDis) 
    { 
     zhichi.position = new Vector3(bookLeft, zhichi.position.y, zhichi.position.z); 
    } 
    else if (Mathf.Abs(zhichi.position.x - bookRight) < offsetDis) 
    { 
     zhichi.position = new Vector3(bookRight, zhichi.position.y, zhichi.position.z); 
    } 
    else if (Mathf.Abs(zhichi.position.x - noteLeft) < offsetDis) 
    { 
     zhichi.position = new Vector3(noteLeft, zhichi.position.y, zhichi.position.z); 
    } 
    else if (Mathf.Abs(zhichi.position.x - noteRight) < offsetDis) 
    { 
     zhichi.position = new Vector3(noteRight, zhichi.position.y, zhichi.position.z); 
    } 
   } 
  } 
 } 
 
 //查看本实验按钮单击事件处理方法 
 public void OnClickViewButton() 
 { 
  // Each click toggles between the close-up view and the fixed view. isCameraMove starts the
  // easing in Update, and the button label is changed to match.
  isFuShi = !isFuShi; 
  isCameraMove = true; 
  if(isFuShi) 
  { 
   viewButtonText.text = "返回沉浸式器件模式"; 
  } 
  else 
  { 
   viewButtonText.text = "进入扶尸模式"; 
  } 
 } 
 
 /// <summary>
 /// Calls JD_Tools.CameraMove each frame toward the ruler close-up until its callback sets isEnd.
 /// While this runs, isCameraLock blocks Update's own camera move.
 /// </summary>
 IEnumerator CameraMove() 
 { 
  // If a move is already running, a second button press exits here instead of starting a competing
  // loop.
  if (isCameraLock) 
  { 
   yield break; 
  } 
  isCameraLock = true; 
  bool isEnd = false; 
  while (true) 
  { 
   JD_Tools.CameraMove(zhichi.GetChild(0).position + offsetView, zhichi.GetChild(0).position, new JD_Tools.MoveEnd(() => 
   { 
    isEnd = true; 
    isCameraLock = false; 
   }), 5, 5); 
   // isEnd is captured by the callback, so the loop sees it on the next pass after the callback
   // has fired.
   if (isEnd) 
   { 
    yield break; 
   } 
   yield return new WaitForEndOfFrame(); 
  } 
 } 
 
 public void OnClickNoteWidthButton() 
 { 
  // In the IsChange mode the ruler and the book are posed directly and the camera is left alone.
  // Otherwise the ruler goes to an inspector position and yaw and the camera is eased to it.
  if (CameraMain_S.IsChange) 
  { 
   gmeCanvasZhiChi.transform.localEulerAngles = new Vector3(180, 90, 90); 
   zhichi.transform.position = new Vector3(-0.35f, zhichi.transform.position.y, 0); 
   gmeZuoYeBen.transform.localEulerAngles = new Vector3(0, 0, 270); 
   gmeZuoYeBen.transform.position = new Vector3(-0.2787f, gmeZuoYeBen.transform.position.y, gmeZuoYeBen.transform.position.z); 
   // fangDaTc's z is reset to 0 in both branches.
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
  } 
  else 
  { 
   zhichi.position = noteLengthPos; 
   zhichi.localEulerAngles = new Vector3(0, 90, 0);  
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
   StartCoroutine(CameraMove()); 
  } 
 } 
 
 public void OnClickNoteLengthButton() 
 { 
  if (CameraMain_S.IsChange) 
  { 
   zhichi.transform.position = new Vector3(-0.35f, zhichi.transform.position.y, 0); 
   gmeCanvasZhiChi.transform.localEulerAngles = new Vector3(180, 90, 90); 
   // A book yaw of 90 puts the book above the 45-degree threshold that Update uses to pick its
   // fixed snap targets.
   gmeZuoYeBen.transform.localEulerAngles = new Vector3(0, 90, 270); 
   gmeZuoYeBen.transform.position = new Vector3(-0.3021f, gmeZuoYeBen.transform.position.y, gmeZuoYeBen.transform.position.z); 
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
  } 
  else 
  { 
   zhichi.position = noteWidthPos; 
   zhichi.localEulerAngles = new Vector3(0, 180, 0); 
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
   // Starts the close-up move, which is skipped if one is already running.
   StartCoroutine(CameraMove()); 
  } 
 } 
 
 public void OnClickBookWidthButton() 
 { 
  if (CameraMain_S.IsChange) 
  { 
   gmeCanvasZhiChi.transform.localEulerAngles = new Vector3(180, 90, 90); 
   zhichi.transform.position = new Vector3(0.1062f, zhichi.transform.position.y, 0);   
   // Only the book's rotation changes here: its position is not set.
   gmeKeBen.transform.localEulerAngles = new Vector3(0, 0, 270); 
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
  } 
  else 
  { 
   zhichi.position = bookLengthPos; 
   zhichi.localEulerAngles = new Vector3(0, 90, 0);  
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
   StartCoroutine(CameraMove()); 
  } 
 } 
 
 public void OnClickBookLengthButton() 
 { 
  if (CameraMain_S.IsChange) 
  { 
   zhichi.transform.position = new Vector3(0.0076f, zhichi.transform.position.y, 0); 
   gmeCanvasZhiChi.transform.localEulerAngles = new Vector3(180, 90, 90); 
   // A yaw of 90 makes Update use the fixed x targets for this book.
   gmeKeBen.transform.localEulerAngles = new Vector3(0, 90, 270); 
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
  } 
  else 
  { 
   zhichi.position = bookWidthPos; 
   zhichi.localEulerAngles = new Vector3(0, 180, 0); 
   fangDaTc.localPosition = new Vector3(fangDaTc.localPosition.x, fangDaTc.localPosition.y, 0); 
   StartCoroutine(CameraMove()); 
  } 
 } 
 
 //重置方法 
	void ResetState() 
	{ 
		gmeZuoYeBen.transform.position = vecZuoYeBenState; 
		gmeKeBen.transform.position = vecKeBenState; 
		zhichi.transform.position = vecZhiChiState; 
		gmeCanvasZhiChi.transform.localPosition = vecCanvasZhiChi; 
		gmeKeBen.transform.localEulerAngles = angleKeBen; 
		gmeZuoYeBen.transform.localEulerAngles = angleZuoYeBen; 
		gmeCanvasZhiChi.transform.localEulerAngles = angleCanvasZhichi; 
	} 
} 
