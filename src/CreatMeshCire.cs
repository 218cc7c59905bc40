/*
 * Builds a flat filled disc mesh in the XZ plane from the inspector fields r (radius) and split
 * (number of rim points), and assigns it to the MeshFilter when Start runs, in edit mode as well
 * as play mode.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
public class CreatMeshCire : MonoBehaviour
{
    public float r;
    public int split;

    // Use this for initialization
    void Start()
    {
        Creatmesh(r, split);
    }

    //生成圆形模型mash
    void Creatmesh(float radiu, int splitnum)
    {
        // This local r is the MeshFilter and hides the radius field r inside the method.
        MeshFilter r = GetComponent<MeshFilter>();
        int vertext_split = 1 + splitnum;
        Vector3[] vectextys = new Vector3[vertext_split];
        vectextys[0] = Vector3.zero;

        int indextys_split = splitnum * 3;
        int[] indextys = new int[indextys_split];

        int i = 0; 
        int u = 0;
        float angle = 360;
        float addangle = 0;
        // The full circle in radians is split evenly. With split 4 the step is π/2, so rim
        // vertices 1 to 4 sit at 0, −90, −180 and −270 degrees.
        float angleinten = (angle * Mathf.PI / 180) / splitnum;
        int index = 1;
        while(index<= splitnum)
        {
            float x = Mathf.Cos(addangle);
            float z = Mathf.Sin(addangle);
            vectextys[index] = new Vector3(x * radiu, 0, z * radiu);

            // The angle decreases, so the rim runs clockwise seen from above (+Y), which is the
            // winding Unity draws as the front face.
            addangle -= angleinten;
            index++;    
        }

        // Fan triangles are (0, u+1, u+2) for every rim pair except the last. With split 4 this
        // gives (0,1,2), (0,2,3) and (0,3,4).
        while(i < indextys_split - 3)
        {
            indextys[i] = 0;
            indextys[i + 1] = u + 1;
            indextys[i + 2] = u + 1 + 1;

            u++;
            i += 3;
        }

        // The last triangle joins the final rim vertex back to vertex 1 to close the disc. With
        // split 4 it is (0,4,1).
        indextys[indextys_split-3] = 0;
        indextys[indextys_split - 2] = vertext_split - 1;
        indextys[indextys_split - 1] = 1;

        Mesh mesh = new Mesh();
        mesh.Clear();
        mesh.vertices = vectextys;
        mesh.triangles = indextys;
        r.mesh = mesh;
    }
}
