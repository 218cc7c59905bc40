/*
 * On each frame with a left-button press, casts the mouse ray from the main camera twice and
 * publishes the results in static fields for other scripts to read. The first cast is limited to
 * the Default layer and 1000 units, and records the object and point only for colliders whose
 * transform is tagged PlayerControllerObject. The second cast has no limits and records whatever
 * collider was clicked.
 */
using UnityEngine;

public class ForRay:MonoBehaviour
{
    public static GameObject Obj_ForPlayercontroller;
    public static Vector3 V3_ForPlayercontroller;
    Ray ray_ForPlayercontroller;  
    RaycastHit hit_ForPlayercontroller;
    private LayerMask Mask_ForPlayercontroller;
    public static GameObject ClickObj;
    public static Vector3 ClickPoint;
    Ray ray_ForClick;
    RaycastHit hit_ForClick;

    void Awake()
    {
        Mask_ForPlayercontroller = 1 << LayerMask.NameToLayer("Default");
    }

    void LateUpdate()
    {
        if (Input.GetMouseButtonDown(0)) {
            ray_ForPlayercontroller = Camera.main.ScreenPointToRay(Input.mousePosition);//存储射线
            ray_ForClick = Camera.main.ScreenPointToRay(Input.mousePosition);

            // A hit with another tag leaves the previous Obj_ForPlayercontroller in place; only a
            // complete miss clears it, and V3_ForPlayercontroller is never cleared.
            if (Physics.Raycast(ray_ForPlayercontroller, out hit_ForPlayercontroller,1000f,Mask_ForPlayercontroller.value))//进行射线检测
            {
                if (hit_ForPlayercontroller.transform.tag == "PlayerControllerObject")
                {
                    Obj_ForPlayercontroller = hit_ForPlayercontroller.collider.gameObject;
                    V3_ForPlayercontroller = hit_ForPlayercontroller.point;
                }
            }
            else {
                Obj_ForPlayercontroller = null;
            }

            //射线检测点击模型获取点击位置
            if (Physics.Raycast(ray_ForClick, out hit_ForClick))
            {
                ClickObj = hit_ForClick.collider.gameObject;
                ClickPoint = hit_ForClick.point;
            }
        }
    }

}
