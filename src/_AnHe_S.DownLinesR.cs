/*
 * Creates five line objects from the "_Lines/Down_Lines_R" resource, places them side by side near
 * CubLine_2 and hangs them under Down_EMP_R. Each line's TCControler gets its begin and end points
 * and is then refreshed. Each line's arrow child is then tinted its own color, and its AnglPoint
 * child is hidden, made non-collidable and stored in DownLine_R_Star at the same index. DownLine_R
 * and DownLine_R_Star need at least five slots, and CubLine_2, CubLine_3, CubLine_4 and Down_EMP_R
 * must be assigned before this runs.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{
    public void CreatDownLine_R()
	{
        // Each slot gets its own instance of the same prefab, so the five lines can be placed and
        // tinted independently.
        DownLine_R[0] = Instantiate(Resources.Load("_Lines/Down_Lines_R")) as GameObject;
        DownLine_R[1] = Instantiate(Resources.Load("_Lines/Down_Lines_R")) as GameObject;
        DownLine_R[2] = Instantiate(Resources.Load("_Lines/Down_Lines_R")) as GameObject;
        DownLine_R[3] = Instantiate(Resources.Load("_Lines/Down_Lines_R")) as GameObject;
        DownLine_R[4] = Instantiate(Resources.Load("_Lines/Down_Lines_R")) as GameObject;

        // The new object has no parent yet, so this local position is also its world position.
        // SetParent then keeps that world placement. z is the midpoint of the two cubes, e.g. z 2
        // and z 4 give 3.
        DownLine_R[0].transform.localPosition = new Vector3(
        CubLine_2.transform.position.x,
        CubLine_2.transform.position.y, 
          (CubLine_2.transform.position.z + CubLine_3.transform.position.z)/2
        );

        // The rotation is also set before parenting, so it is kept in world terms under
        // Down_EMP_R.
        DownLine_R[0].transform.localEulerAngles = new Vector3(270, 90, 0);
        DownLine_R[0].transform.SetParent(Down_EMP_R.transform);
        // The endpoints come from the cubes' local positions with z forced to 0. The end takes x
        // from CubLine_4 but y from CubLine_2, so the segment runs along x only.
        DownLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        // Refresh comes after both endpoints are set so the controller uses the new values.
        DownLine_R[0].GetComponent<TCControler>().Refresh();

        // Each following line moves 0.1 further along x, e.g. CubLine_2 at x 1.0 gives lines at
        // 1.0, 1.1, 1.2, 1.3 and 1.4. All five share identical begin and end values.
        DownLine_R[1].transform.localPosition = new Vector3(
        CubLine_2.transform.position.x + 0.1f,
        CubLine_2.transform.position.y,
          (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2
        );
        DownLine_R[1].transform.localEulerAngles = new Vector3(270, 90, 0);
        DownLine_R[1].transform.SetParent(Down_EMP_R.transform);
        DownLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[1].GetComponent<TCControler>().Refresh();

        DownLine_R[2].transform.localPosition = new Vector3(
            CubLine_2.transform.position.x + 0.2f,
            CubLine_2.transform.position.y,
              (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2
            );

        DownLine_R[2].transform.localEulerAngles = new Vector3(270, 90, 0);
        DownLine_R[2].transform.SetParent(Down_EMP_R.transform);
        DownLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[2].GetComponent<TCControler>().Refresh();

        DownLine_R[3].transform.localPosition = new Vector3(
    CubLine_2.transform.position.x + 0.3f,
    CubLine_2.transform.position.y,
      (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2
    );

        DownLine_R[3].transform.localEulerAngles = new Vector3(270, 90, 0);
        DownLine_R[3].transform.SetParent(Down_EMP_R.transform);
        DownLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[3].GetComponent<TCControler>().Refresh();

        DownLine_R[4].transform.localPosition = new Vector3(
    CubLine_2.transform.position.x + 0.4f,
    CubLine_2.transform.position.y,
      (CubLine_2.transform.position.z + CubLine_3.transform.position.z) / 2
    );

        DownLine_R[4].transform.localEulerAngles = new Vector3(270, 90, 0);
        DownLine_R[4].transform.SetParent(Down_EMP_R.transform);
        DownLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        DownLine_R[4].GetComponent<TCControler>().Refresh();

        
        // JianTou and AnglPoint are shared fields overwritten for every line. After this method
        // they refer to the children of DownLine_R[4].
        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[0], "jian_tou1");
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[0], "AnglPoint");
        DownLine_R_Star[0] = AnglPoint;
        // Renderer.material gives each renderer its own material copy, so tinting one arrow leaves
        // the others and the prefab unchanged. By index the arrows are red, magenta, blue, green
        // and white.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 0, 1));
        // The point is hidden and its collider turned off, so it neither draws nor takes physics
        // or raycast hits. DownLine_R_Star still keeps a reference to it.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;

        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[1], "jian_tou1");
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[1], "AnglPoint");
        DownLine_R_Star[1] = AnglPoint;
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 1, 1));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;

        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[2], "jian_tou1");
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[2], "AnglPoint");
        DownLine_R_Star[2] = AnglPoint;
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 0, 1, 1));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;

        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[3], "jian_tou1");
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[3], "AnglPoint");
        DownLine_R_Star[3] = AnglPoint;
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 1, 0, 1));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;

        JianTou = Lab3D.GetChildGameObjectStartsWith(DownLine_R[4], "jian_tou1");
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(DownLine_R[4], "AnglPoint");
        DownLine_R_Star[4] = AnglPoint;
        // The last line gets white, and its children stay in the shared JianTou and AnglPoint
        // fields.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;


    }	
}
