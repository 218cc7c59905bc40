using UnityEngine;

public class FuZhuRay : MonoBehaviour
{
    public float Dis;

    private Ray ray;
    private RaycastHit Hit;
    private LayerMask Mask;

    // Start is called before the first frame update
    void Awake()
    {
        // Bit mask selecting only the LaserRayObj layer.
        Mask = 1 << LayerMask.NameToLayer("LaserRayObj");
    }

    // Update is called once per frame
    void LateUpdate()
    {
        ray = new Ray(this.gameObject.transform.position, this.gameObject.transform.forward);
        // Misses beyond 1000 units, and hits not named Point, leave Dis at its last value.
        if (Physics.Raycast(ray, out Hit, 1000f, Mask)) {

            if (Hit.collider.name == "Point"){ //这里会把legion中用于反射的小模块碰撞盒体检测到，因此需要排除
                Dis = Vector3.Distance(this.gameObject.transform.position, Hit.point);
            }

        }

    }
}
