/*
 * Builds five copies of one loaded prefab as a row of marker lines beside CubLine_0, parents them
 * under Top_EMP_C, and gives each copy the same TCControler endpoints, taken from CubLine_0 and
 * CubLine_6. The copies differ only in their x offset from CubLine_0, which runs from 0.4 down to
 * 0 in steps of 0.1, and in the color of their JianTou child. Each copy's AnglPoint child is
 * hidden and its collider turned off, then stored in TopLine_C_End at the same index the line has
 * in TopLine_C. TopLine_C, TopLine_C_End, the CubLine objects and Top_EMP_C must all be set before
 * the call.
 */
using System;
public partial class _AnHe_S : UnityEngine.MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CreatTopLine_C()
    {
        // The loaded asset must be a GameObject with a TCControler and the two looked-up children.
        // If the load returns null or another type, the as-cast gives null and the next line
        // throws.
        this.TopLine_C[0] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as UnityEngine.GameObject;
        // This is set while the copy still has no parent, so the local position equals its world
        // position. x sits 0.4 right of CubLine_0, and z is the midpoint of CubLine_0 and
        // CubLine_1; for example, z values 1 and 3 give 2.
        this.TopLine_C[0].transform.localPosition = new UnityEngine.Vector3(this.CubLine_0.transform.position.x + 0.4F, this.CubLine_0.transform.position.y, ((this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2F));
        // Like the position, this rotation is applied at root level, and the parenting below keeps
        // it as a world rotation.
        this.TopLine_C[0].transform.localEulerAngles = new UnityEngine.Vector3(0F - 90F, 90F, 0F);
        // SetParent with its default keeps the world pose, so the values above survive. Moving
        // this call above them would turn them into offsets from Top_EMP_C.
        this.TopLine_C[0].transform.SetParent(this.Top_EMP_C.transform);
        TCControler tCControler_ = default(TCControler);
        tCControler_ = this.TopLine_C[0].GetComponent<TCControler>();
        // Unlike the placement, the endpoints come from the cubes' local positions with z forced
        // to 0. Both ends share CubLine_0's y, so the line runs only along x, from CubLine_0 to
        // CubLine_6.
        tCControler_.lineBegin = new UnityEngine.Vector3(this.CubLine_0.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_.lineEnd = new UnityEngine.Vector3(this.CubLine_6.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        // Called only after both endpoints are assigned, so it sees the new pair together.
        tCControler_.Refresh();
        // JianTou is a shared field that each block overwrites; after the method it points to the
        // child of TopLine_C[4].
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // Reading .material gives this renderer its own material instance, so coloring this arrow
        // red leaves the arrows of the other copies unchanged.
        this.JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new UnityEngine.Color(1F, 0F, 0F, 1F));
        // AnglPoint is also overwritten by each block; only the TopLine_C_End slot keeps each
        // copy's child.
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[0], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        this.AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
        // Turning off the collider as well as the renderer keeps the hidden point out of physics
        // queries such as raycasts.
        this.AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
        // Index 0 here matches TopLine_C[0], so a caller can pair each line with its end point by
        // index.
        this.TopLine_C_End[0] = this.AnglPoint;

        this.TopLine_C[1] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as UnityEngine.GameObject;
        // Second copy, 0.3 right of CubLine_0, with the same z midpoint and the same endpoints as
        // the first.
        this.TopLine_C[1].transform.localPosition = new UnityEngine.Vector3(this.CubLine_0.transform.position.x + 0.3F, this.CubLine_0.transform.position.y, ((this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2F));
        this.TopLine_C[1].transform.localEulerAngles = new UnityEngine.Vector3(0F - 90F, 90F, 0F);
        this.TopLine_C[1].transform.SetParent(this.Top_EMP_C.transform);
        TCControler tCControler_2 = default(TCControler);
        tCControler_2 = this.TopLine_C[1].GetComponent<TCControler>();
        tCControler_2.lineBegin = new UnityEngine.Vector3(this.CubLine_0.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_2.lineEnd = new UnityEngine.Vector3(this.CubLine_6.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_2.Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // Magenta arrow: full red plus full blue at full alpha.
        this.JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new UnityEngine.Color(1F, 0F, 1F, 1F));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[1], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        this.AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
        this.TopLine_C_End[1] = this.AnglPoint;

        this.TopLine_C[2] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as UnityEngine.GameObject;
        // Third copy, 0.2 right of CubLine_0.
        this.TopLine_C[2].transform.localPosition = new UnityEngine.Vector3(this.CubLine_0.transform.position.x + 0.2F, this.CubLine_0.transform.position.y, ((this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2F));
        this.TopLine_C[2].transform.localEulerAngles = new UnityEngine.Vector3(0F - 90F, 90F, 0F);
        this.TopLine_C[2].transform.SetParent(this.Top_EMP_C.transform);
        TCControler tCControler_3 = default(TCControler);
        tCControler_3 = this.TopLine_C[2].GetComponent<TCControler>();
        tCControler_3.lineBegin = new UnityEngine.Vector3(this.CubLine_0.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_3.lineEnd = new UnityEngine.Vector3(this.CubLine_6.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_3.Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // Blue arrow.
        this.JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new UnityEngine.Color(0F, 0F, 1F, 1F));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[2], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        this.AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
        this.TopLine_C_End[2] = this.AnglPoint;

        this.TopLine_C[3] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as UnityEngine.GameObject;
        // Fourth copy, 0.1 right of CubLine_0.
        this.TopLine_C[3].transform.localPosition = new UnityEngine.Vector3(this.CubLine_0.transform.position.x + 0.1F, this.CubLine_0.transform.position.y, ((this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2F));
        this.TopLine_C[3].transform.localEulerAngles = new UnityEngine.Vector3(0F - 90F, 90F, 0F);
        this.TopLine_C[3].transform.SetParent(this.Top_EMP_C.transform);
        TCControler tCControler_4 = default(TCControler);
        tCControler_4 = this.TopLine_C[3].GetComponent<TCControler>();
        tCControler_4.lineBegin = new UnityEngine.Vector3(this.CubLine_0.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_4.lineEnd = new UnityEngine.Vector3(this.CubLine_6.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_4.Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // Green arrow.
        this.JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new UnityEngine.Color(0F, 1F, 0F, 1F));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[3], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        this.AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
        this.TopLine_C_End[3] = this.AnglPoint;

        this.TopLine_C[4] = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14952))) as UnityEngine.GameObject;
        // The fifth copy sits exactly at CubLine_0's x, which closes the 0.4-to-0 sequence.
        this.TopLine_C[4].transform.localPosition = new UnityEngine.Vector3(this.CubLine_0.transform.position.x, this.CubLine_0.transform.position.y, ((this.CubLine_0.transform.position.z + this.CubLine_1.transform.position.z) / 2F));
        this.TopLine_C[4].transform.localEulerAngles = new UnityEngine.Vector3(0F - 90F, 90F, 0F);
        this.TopLine_C[4].transform.SetParent(this.Top_EMP_C.transform);
        TCControler tCControler_5 = default(TCControler);
        tCControler_5 = this.TopLine_C[4].GetComponent<TCControler>();
        tCControler_5.lineBegin = new UnityEngine.Vector3(this.CubLine_0.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_5.lineEnd = new UnityEngine.Vector3(this.CubLine_6.transform.localPosition.x + 0F, this.CubLine_0.transform.localPosition.y + 0F, 0F);
        tCControler_5.Refresh();
        this.JianTou = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13858));
        // White arrow. This block runs last, so this is the arrow JianTou still refers to
        // afterwards.
        this.JianTou.GetComponent<UnityEngine.MeshRenderer>().material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14920), new UnityEngine.Color(1F, 1F, 1F, 1F));
        this.AnglPoint = Lab3D.GetChildGameObjectStartsWith(this.TopLine_C[4], JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13816));
        this.AnglPoint.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
        this.AnglPoint.GetComponent<UnityEngine.SphereCollider>().enabled = false;
        // After this line, AnglPoint also refers to the fifth copy's child, the same object as
        // TopLine_C_End[4].
        this.TopLine_C_End[4] = this.AnglPoint;
    }
}
