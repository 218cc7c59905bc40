/*
 * Builds five copies of one prefab loaded from Resources and stacks them as lines under
 * Lift_EMP_C, placing each from the CubLine_0 and CubLine_1 markers. Every copy goes through the
 * same steps in the same order: instantiate, place in world space, rotate, parent, set up and
 * refresh its TCControler, tint one child and hide another. The copies differ only in their
 * vertical offset and tint colour. The shared fields JianTou and AnglPoint are reused as scratch
 * for every copy, and the hidden child of each copy is kept in LiftLine_C_End at the same index.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// Needs LiftLine_C and LiftLine_C_End to have at least five slots, and CubLine_0, CubLine_1,
    /// CubLine_2 and Lift_EMP_C to be assigned. Calling it again overwrites all five array entries
    /// with newly made instances.
    /// </summary>
    public void CreatLiftLine_C()
    {
        // Instantiate without a parent puts the copy at the scene root, so the localPosition set
        // next is really a world position.
        LiftLine_C[0] = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as GameObject;
        {
            Transform parent = LiftLine_C[0].transform;
            // Uses CubLine_0's world x, its height lowered by 0.4, and the z halfway between the
            // two cubes; for example, CubLine_0 at (2, 1, 3) and CubLine_1 at z 5 give (2, 0.6,
            // 4).
            parent.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.4f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        }
        LiftLine_C[0].transform.localEulerAngles = new Vector3(0, 270, 0);
        // SetParent with its default keeps the world position and rotation just set and works out
        // new local values relative to Lift_EMP_C, which is why the placement is done before
        // parenting.
        LiftLine_C[0].transform.SetParent(Lift_EMP_C.transform);
        {
            var _this = LiftLine_C[0].GetComponent<TCControler>();
            // Both ends share CubLine_0's local x and have z 0, so the segment runs only along y,
            // from CubLine_0's local height to CubLine_2's.
            _this.lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
            _this.lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        }
        // Refresh comes after both endpoints are assigned, so it works from the new values.
        LiftLine_C[0].GetComponent<TCControler>().Refresh();
        // Finds the child whose name starts with the given prefix; JianTou is overwritten by each
        // copy.
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // Reading .material gives this renderer its own material instance, so the red tint changes
        // only copy 0.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new Color(1f, 0f, 0f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        // Turning off both the renderer and the collider makes this child invisible and stops
        // physics queries from hitting it.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_C_End[0] = AnglPoint;

        // Copies 1 to 3 repeat the steps above, with the offset rising by 0.1 each time: -0.3,
        // -0.2, then -0.1.
        LiftLine_C[1] = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as GameObject;
        {
            Transform parent = LiftLine_C[1].transform;
            parent.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.3f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        }
        LiftLine_C[1].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[1].transform.SetParent(Lift_EMP_C.transform);
        {
            var _this = LiftLine_C[1].GetComponent<TCControler>();
            _this.lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
            _this.lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        }
        LiftLine_C[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // Magenta marks copy 1, blue marks copy 2 and green marks copy 3.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new Color(1f, 0f, 1f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_C_End[1] = AnglPoint;

        LiftLine_C[2] = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as GameObject;
        {
            Transform parent = LiftLine_C[2].transform;
            parent.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.2f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        }
        LiftLine_C[2].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[2].transform.SetParent(Lift_EMP_C.transform);
        {
            var _this = LiftLine_C[2].GetComponent<TCControler>();
            _this.lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
            _this.lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        }
        LiftLine_C[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new Color(0f, 0f, 1f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_C_End[2] = AnglPoint;

        LiftLine_C[3] = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as GameObject;
        {
            Transform parent = LiftLine_C[3].transform;
            parent.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.1f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        }
        LiftLine_C[3].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[3].transform.SetParent(Lift_EMP_C.transform);
        {
            var _this = LiftLine_C[3].GetComponent<TCControler>();
            _this.lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
            _this.lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        }
        LiftLine_C[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new Color(0f, 1f, 0f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_C_End[3] = AnglPoint;

        LiftLine_C[4] = Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as GameObject;
        {
            Transform parent = LiftLine_C[4].transform;
            // The top copy has no offset and sits at CubLine_0's own height.
            parent.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        }
        LiftLine_C[4].transform.localEulerAngles = new Vector3(0, 270, 0);
        LiftLine_C[4].transform.SetParent(Lift_EMP_C.transform);
        {
            var _this = LiftLine_C[4].GetComponent<TCControler>();
            _this.lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
            _this.lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        }
        LiftLine_C[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // White marks the top copy.
        JianTou.GetComponent<MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new Color(1f, 1f, 1f, 1f));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_C[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // After this line, JianTou and AnglPoint point at copy 4's children.
        LiftLine_C_End[4] = AnglPoint;
    }
}
