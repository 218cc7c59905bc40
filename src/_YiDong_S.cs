/*
 * Drives a three-axis rotation gizmo. On a click or trigger press it raycasts from the main
 * camera, and if the hit is one of the three axis colliders whose parent shares this object's
 * name, it colours that axis ring yellow and enters drag mode for that axis. While dragging, each
 * LateUpdate turns obj about its local X, Y or Z axis by the angle the pointer swept around a
 * pivot since the last frame, then keeps the new pointer position as the next reference. On
 * release the ring colours are restored and the drag flag is cleared. Start must run first to fill
 * the handle references.
 */
using UnityEngine;
using System; //To use Enums
public partial class _YiDong_S : MonoBehaviour
{
    
    /// <summary>
    /// Static, so it is shared by every instance; it is overwritten whenever a press hits any
    /// collider, not only a gizmo handle.
    /// </summary>
    public static GameObject RayHitObj;//射线碰撞物体
    
    /// <summary>
    /// Set once per press and reused for every drag frame, so old and new pointer positions are
    /// turned into world points at the same depth and can be compared.
    /// </summary>
    private float fCameraZ;//保存摄像机焦点距离物体的距离
    private Vector3 hitPosition;//射线点击到的位置
    private Vector3 mouseOldPosition;//上一帧鼠标的世界坐标
    public Camera CameraMain;
    public GameObject xuanZhuan;
    public GameObject obj;//被操作的物体
    //定义控制三坐标变量
    private GameObject x_Rotation;
    private GameObject y_Rotation;
    private GameObject z_Rotation;
    //定义控制三坐标碰撞体变量
    private GameObject X_Collider;
    private GameObject Y_Collider;
    private GameObject Z_Collider;
    //记录三个坐标轴的旋转角度
    private float Angle_X;
    private float Angle_Y;
    private float Angle_Z;
    private float fScaleBiLi = 1;//缩放比例
    private float Ratio;//记录摄像机与物体归属比大小
    private float Cam_XYZDistance;//摄像机到三坐标的距离
    private bool lookFather = true; //轴始终指向父节点
    /// <summary>
    /// At most one of these three flags is acted on per frame, tested in the order X, Y, Z. Each is
    /// set by a press on its handle and cleared in the frame the button or trigger is released.
    /// </summary>
    private bool bolMouseZ = false;
    private bool bolMouseX = false;
    private bool bolMouseY = false;
     
    private float RotaSpeed = 0.75f;//控制物体的绕xyz三轴旋转速度
    private int reverse = 1;  //物体向里为-1 向外为1
    private TCControler tmpTC;
    Lab3D.TranslateControl SourceTC;
    //用于物体射线坡装组件方面的变量
    public static Ray ray;
    public static RaycastHit hitInfo;
    private LayerMask mask = ~0; //使用所有层
     
     
    //定义变量保存三个坐标轴的颜色
    private Color colX;
    private Color colY;
    private Color colZ;
    private Color colXY;
    private Color colXZ;
    private Color colYZ;
   private Quaternion oldQuaternion;//保存物体平移或旋转前的旋转坐标信息
    //初始化三坐标变量
    void Start()
    {
        // The same lookup strings are compared with RayHitObj.name in InLateUpdate, so changing
        // one here means changing the matching comparison there.
        X_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43960));
        Y_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43988));
        Z_Collider = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44016));
        x_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43888));
        y_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43912));
        z_Rotation = Lab3D.GetChildGameObjectStartsWith(xuanZhuan, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43936));
    }
    void InLateUpdate()
    {
        // The VR trigger press is treated the same as the left mouse button.
        if (Input.GetMouseButtonDown(0) || ShowLine.TriggerPressedThisFrame)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo))//通过射线检测是否点击到物体
            {
                RayHitObj = hitInfo.collider.gameObject;
                hitPosition = hitInfo.point;
                // Recorded on any hit, even when the hit object turns out not to be a handle.
                oldQuaternion = obj.transform.rotation;//记录旋转前旋转值 以便撤回操作
                fCameraZ = Vector3.Distance(hitPosition, Camera.main.transform.position);
                // Starting reference for the first drag frame; later frames replace it with the
                // previous frame's pointer.
                mouseOldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, fCameraZ));
                if (RayHitObj.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43960))
                {
                    // Only handles parented under an object with this object's name may start a
                    // drag. Returning here leaves the whole method, so the release and drag code
                    // below is skipped for this frame.
                    if (RayHitObj.transform.parent.name != transform.name)
                    {
                        return;
                    }
                    x_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                    bolMouseX = true;
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (RayHitObj.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43988))
                {
                    if (RayHitObj.transform.parent.name != transform.name)
                    {
                        return;
                    }
                    y_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                    bolMouseY = true;
                    Lab3D.isMouseCtrlButton = true;
                }
                else if (RayHitObj.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44016))
                {
                    if (RayHitObj.transform.parent.name != transform.name)
                    {
                        return;
                    }
                    z_Rotation.GetComponent<MeshRenderer>().material.color = Color.yellow;
                    bolMouseZ = true;
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
        //松开时恢复三坐标颜色
        if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            // Runs on every release, whether or not a drag was active.
            x_Rotation.GetComponent<MeshRenderer>().material.color = colX;
            y_Rotation.GetComponent<MeshRenderer>().material.color = colY;
            z_Rotation.GetComponent<MeshRenderer>().material.color = colZ;
        }

        if (bolMouseX)
        {
            //X轴旋转
            Vector3 mouse = Input.mousePosition;
            Vector3 mouseNewPosition = Camera.main.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, fCameraZ));
            // Vector3.Angle gives 0–180. Below or equal to 75, or 105 and above, the axis points
            // mostly along the view direction. Between those values it lies nearly across the
            // screen.
            float LookAtToX_Angel = Vector3.Angle(obj.transform.right, Camera.main.transform.forward);
            if (LookAtToX_Angel <= 75 || LookAtToX_Angel >= 105)
            {
                // Both points are in camera space relative to the object's centre, so their x and
                // y give screen-aligned directions around the object. The rotation is the change
                // in their XYToRad angles, converted to degrees.
                Vector3 newPoint = Camera.main.transform.InverseTransformPoint(mouseNewPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 oldPoint = Camera.main.transform.InverseTransformPoint(mouseOldPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float angle_x_o_a = (Math3D.XYToRad(newPoint.x, newPoint.y) - Math3D.XYToRad(oldPoint.x, oldPoint.y)) * Mathf.Rad2Deg;
                if (LookAtToX_Angel <= 75)
                {
                    obj.transform.Rotate(new Vector3(1, 0, 0).normalized, 1f * angle_x_o_a, Space.Self);
                }
                else
                {
                    // When the axis faces the camera (angle of 105 or more), the rotation axis is
                    // flipped so the object still follows the pointer's turning direction on
                    // screen.
                    obj.transform.Rotate(new Vector3(-1, 0, 0).normalized, 1f * angle_x_o_a, Space.Self);
                }
            }
            else
            {
                // With the axis seen edge-on, the pivot is the screen projection of the object's
                // local point one unit along negative X. The angle is measured around that point
                // in pixels.
                Vector3 Screen_O = Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(-1, 0, 0)));
                Vector3 Screen_A = Camera.main.WorldToScreenPoint(mouseNewPosition);
                Vector3 Screen_B = Camera.main.WorldToScreenPoint(mouseOldPosition);
                float angle_x_o_a = (Math3D.XYToRad(Screen_A.x - Screen_O.x, Screen_A.y - Screen_O.y) - Math3D.XYToRad(Screen_B.x - Screen_O.x, Screen_B.y - Screen_O.y)) * Mathf.Rad2Deg;
                // A frame whose difference is 180 degrees or more is dropped without rotating.
                // Otherwise only 0.75 of the swept angle is applied; for example, a 20 degree
                // sweep turns the object by 15 degrees.
                if (Mathf.Abs(angle_x_o_a) < 180)
                {
                    obj.transform.Rotate(new Vector3(1, 0, 0).normalized, 0.75f * angle_x_o_a, Space.Self);
                }
            }
            // Moving the reference forward each frame keeps the rotation incremental: each frame
            // applies only the sweep since the previous one.
            mouseOldPosition = mouseNewPosition;
            // Cleared after this frame's delta has been applied, so the final movement before
            // release still counts.
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseX = false;
            }
        }
        else if (bolMouseY)
        {
            //Y轴旋转
            Vector3 mouse = Input.mousePosition;
            Vector3 mouseNewPosition = Camera.main.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, fCameraZ));
            // Same scheme as the X branch, using the object's up axis and a pivot at local (0, -1,
            // 0).
            float LookAtToY_Angel = Vector3.Angle(obj.transform.up, Camera.main.transform.forward);
            if (LookAtToY_Angel <= 75 || LookAtToY_Angel >= 105)
            {
                Vector3 newPoint = Camera.main.transform.InverseTransformPoint(mouseNewPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 oldPoint = Camera.main.transform.InverseTransformPoint(mouseOldPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float angle_y_o_a = (Math3D.XYToRad(newPoint.x, newPoint.y) - Math3D.XYToRad(oldPoint.x, oldPoint.y)) * Mathf.Rad2Deg;
                if (LookAtToY_Angel <= 75)
                {
                    obj.transform.Rotate(new Vector3(0, 1, 0).normalized, 1f * angle_y_o_a, Space.Self);
                }
                else
                {
                    obj.transform.Rotate(new Vector3(0, -1, 0).normalized, 1f * angle_y_o_a, Space.Self);
                }
            }
            else
            {
                // For Y, the pivot is the screen projection of the local point one unit along
                // negative Y.
                Vector3 Screen_O = Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(0, -1, 0)));
                Vector3 Screen_A = Camera.main.WorldToScreenPoint(mouseNewPosition);
                Vector3 Screen_B = Camera.main.WorldToScreenPoint(mouseOldPosition);
                float angle_y_o_a = (Math3D.XYToRad(Screen_A.x - Screen_O.x, Screen_A.y - Screen_O.y) - Math3D.XYToRad(Screen_B.x - Screen_O.x, Screen_B.y - Screen_O.y)) * Mathf.Rad2Deg;
                if (Mathf.Abs(angle_y_o_a) < 180)
                {
                    obj.transform.Rotate(new Vector3(0, 1, 0).normalized, 0.75f * angle_y_o_a, Space.Self);
                }
            }
            mouseOldPosition = mouseNewPosition;
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseY = false;
            }
        }
        else if (bolMouseZ)
        {
            //Z轴旋转
            Vector3 mouse = Input.mousePosition;
            Vector3 mouseNewPosition = Camera.main.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, fCameraZ));
            // Same scheme again, using the object's forward axis and a pivot at local (0, 0, -1).
            float LookAtToZ_Angel = Vector3.Angle(obj.transform.forward, Camera.main.transform.forward);
            if (LookAtToZ_Angel <= 75 || LookAtToZ_Angel >= 105)
            {
                Vector3 newPoint = Camera.main.transform.InverseTransformPoint(mouseNewPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                Vector3 oldPoint = Camera.main.transform.InverseTransformPoint(mouseOldPosition) - Camera.main.transform.InverseTransformPoint(obj.transform.position);
                float angle_z_o_a = (Math3D.XYToRad(newPoint.x, newPoint.y) - Math3D.XYToRad(oldPoint.x, oldPoint.y)) * Mathf.Rad2Deg;
                if (LookAtToZ_Angel <= 75)
                {
                    obj.transform.Rotate(new Vector3(0, 0, 1).normalized, 1f * angle_z_o_a, Space.Self);
                }
                else
                {
                    obj.transform.Rotate(new Vector3(0, 0, -1).normalized, 1f * angle_z_o_a, Space.Self);
                }
            }
            else
            {
                Vector3 Screen_O = Camera.main.WorldToScreenPoint(obj.transform.TransformPoint(new Vector3(0, 0, -1)));
                Vector3 Screen_A = Camera.main.WorldToScreenPoint(mouseNewPosition);
                Vector3 Screen_B = Camera.main.WorldToScreenPoint(mouseOldPosition);
                float angle_z_o_a = (Math3D.XYToRad(Screen_A.x - Screen_O.x, Screen_A.y - Screen_O.y) - Math3D.XYToRad(Screen_B.x - Screen_O.x, Screen_B.y - Screen_O.y)) * Mathf.Rad2Deg;
                if (Mathf.Abs(angle_z_o_a) < 180)
                {
                    obj.transform.Rotate(new Vector3(0, 0, 1).normalized, 0.75f * angle_z_o_a, Space.Self);
                }
            }
            mouseOldPosition = mouseNewPosition;
            if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
            {
                bolMouseZ = false;
            }
        }
    }
    void LateUpdate()
    {
        // Drag handling runs before the null check on obj below.
        InLateUpdate();
        if (obj == null) { return; }
        // The factor changes by 1% per frame while a key is held. For example, 100 frames of -
        // give 0.99^100 ≈ 0.366, and 100 frames of = give 1.01^100 ≈ 2.705. If both keys are held,
        // - wins because of the else-if.
        if (Input.GetKey(KeyCode.Minus))//按下-键将物体适当缩小
        {
            fScaleBiLi *= 0.99f;
        }
        else if (Input.GetKey(KeyCode.Equals))//按下+键放大物体
        {
            fScaleBiLi *= 1.01f;
        }
    }
    /// <summary>
    /// Returns the signed angle from a to b in degrees, using the z of their cross product (the
    /// Vector2 values get z = 0). For example, a=(1,0) and b=(0,1) give z=1, so the result is +90;
    /// b=(0,-1) gives -90.
    /// </summary>
    float Angle(Vector2 a, Vector2 b)
    {
        float ag = Vector2.Angle(a, b);
        Vector3 angle = Vector3.Cross(a, b);
        if (angle.z > 0)
        {
            return ag;
        }

        // Collinear vectors give z = 0 and land here, so a=(1,0), b=(-1,0) returns -180, while
        // equal directions return -0.
        return -ag;
    }
}
