/*
 * Builds the geometry of a box from eight marker objects, CubLine_0 to CubLine_7, whose positions
 * are read on each call of CreatMesh. For each of six panel objects, four of the markers become a
 * flat quad mesh and a flat BoxCollider lying in that panel's plane. A seventh object, ForSelect,
 * gets a closed mesh over all eight markers and a solid collider around them. Mesh points are
 * converted into this object's local space, collider centers come from the markers' local
 * positions, and collider sizes come from distances between their world positions. Calling
 * CreatMesh again after markers move rebuilds everything from the new positions.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{

    //用于绘制长方体的每个平面的顶点
    private Vector3[] MeshVertices_0 = new Vector3[8];
    private Vector3[] MeshVertices_1 = new Vector3[8];
    private Vector3[] MeshVertices_2 = new Vector3[8];
    private Vector3[] MeshVertices_3 = new Vector3[8];
    private Vector3[] MeshVertices_4 = new Vector3[8];
    private Vector3[] MeshVertices_5 = new Vector3[8];
    /// <summary>
    /// Unlike the panel arrays, this one holds all eight markers in order, one per slot, so its
    /// triangles can form a closed box.
    /// </summary>
    private Vector3[] MeshVertices_Select = new Vector3[8];
    /// <summary>
    /// Every GameObject field must be assigned before this runs. Each vertex array has eight
    /// slots, because every triangle list below indexes up to 7.
    /// </summary>
    public void CreatMesh()//创建模型的函数
    {
        {
            // Slots 4 to 7 repeat 0 to 3, so the six-face triangle list below collapses onto one
            // quad. Triangles such as 0,1,5 land on only two distinct points and have zero area.
            MeshVertices_0[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
            MeshVertices_0[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
            MeshVertices_0[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
            MeshVertices_0[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
            MeshVertices_0[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
            MeshVertices_0[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
            MeshVertices_0[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
            MeshVertices_0[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
            // Vertices are set before triangles so that every index up to 7 already exists when
            // the triangle list is assigned.
            Lift.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_0;

            // With the repeated corners, only four triangles have area. 0,3,1 and 0,2,3 cover the
            // quad across the diagonal from corner 0 to 3. 5,6,4 and 5,7,6 resolve to corners
            // 1,2,0 and 1,3,2, which cover it across the other diagonal with opposite winding, so
            // the panel is drawn from both sides.
            Lift.GetComponent<MeshFilter>().mesh.triangles = new int[] {
                0,3,1,0,2,3,
                0,1,5,0,5,4,
                2,7,3,2,6,7,
                2,0,4,2,4,6,
                5,6,4,5,7,6,
                5,1,3,5,3,7
            };
           
            // For the collider center, x is point 0's local x, y is the midpoint of points 0 and
            // 2, and z is the midpoint of points 0 and 1. For example, points at local y 0 and 2
            // give a center y of 1.
            float Lift_x = 0, Lift_y = 0, Lift_z = 0;
            Lift_x = CubLine_0.transform.localPosition.x;
            Lift_y = CubLine_2.transform.localPosition.y + CubLine_0.transform.localPosition.y;
            Lift_z = CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z;

            Lift.GetComponent<BoxCollider>().center = new Vector3(Lift_x, Lift_y / 2, Lift_z / 2);
            // Size on x is zero, so the collider is a flat sheet at that x. Its height is the
            // world distance from point 0 to 2, and its depth is a fixed 0.4 rather than a
            // measured length.
            Lift.GetComponent<BoxCollider>().size = new Vector3(0, Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position), 0.4f);
        }

        {
            // Same layout as the first panel, built on points 4 to 7 and passed through the same
            // triangle list.
            MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_4.transform.position);
            MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_5.transform.position);
            MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_6.transform.position);
            MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_7.transform.position);
            MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
            MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
            MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_6.transform.position);
            MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_7.transform.position);
            Right.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;

            Right.GetComponent<MeshFilter>().mesh.triangles = new int[] {
                0,3,1,0,2,3,
                0,1,5,0,5,4,
                2,7,3,2,6,7,
                2,0,4,2,4,6,
                5,6,4,5,7,6,
                5,1,3,5,3,7 
            };

            float Qian_y = 0, Qian_z = 0;
            Qian_y = CubLine_4.transform.localPosition.y + CubLine_6.transform.localPosition.y;
            Qian_z = CubLine_7.transform.localPosition.z + CubLine_6.transform.localPosition.z;

            // Center x is point 6's local x and the size on x is zero, so this is also a flat
            // sheet. Its y and z are midpoints of points 4 and 6 and of points 6 and 7, and its
            // depth is again fixed at 0.4.
            Right.GetComponent<BoxCollider>().center = new Vector3(CubLine_6.transform.localPosition.x, Qian_y / 2, Qian_z / 2);
            Right.GetComponent<BoxCollider>().size = new Vector3(0, Vector3.Distance(CubLine_6.transform.position, CubLine_4.transform.position), 0.4f);
        }

        //后部件
        {
            // Quad corners are points 1, 7, 3 and 5, repeated in slots 4 to 7, which again yields
            // a two-sided quad from the shared triangle list.
            MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
            MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_7.transform.position);
            MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
            MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
            MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
            MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_7.transform.position);
            MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_3.transform.position);
            MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
            Hou.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;

            Hou.GetComponent<MeshFilter>().mesh.triangles = new int[] {
                0,3,1,0,2,3,
                0,1,5,0,5,4,
                2,7,3,2,6,7,
                2,0,4,2,4,6,
                5,6,4,5,7,6,
                5,1,3,5,3,7 
            };

            float Hou_x = 0, Hou_y = 0;
            // The x midpoint comes from points 2 and 4, and the y midpoint from points 2 and 0.
            Hou_x = CubLine_2.transform.localPosition.x + CubLine_4.transform.localPosition.x;
            Hou_y = CubLine_2.transform.localPosition.y + CubLine_0.transform.localPosition.y;

            // Center z is point 3's z and the size on z is zero, giving a flat collider spread
            // over x and y.
            Hou.GetComponent<BoxCollider>().center = new Vector3(Hou_x / 2, Hou_y / 2, CubLine_3.transform.localPosition.z);
            Hou.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position), Vector3.Distance(CubLine_2.transform.position, CubLine_0.transform.position), 0);
        }

        //前部件
        {
            // Quad corners are points 6, 0, 4 and 2. Its collider below takes x and y midpoints
            // from points 3 and 5 and from points 3 and 1.
            MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_6.transform.position);
            MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
            MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
            MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
            MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_6.transform.position);
            MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
            MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
            MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_2.transform.position);
            Qian.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;

            Qian.GetComponent<MeshFilter>().mesh.triangles = new int[] {
                0,3,1,0,2,3,
                0,1,5,0,5,4,
                2,7,3,2,6,7,
                2,0,4,2,4,6,
                5,6,4,5,7,6,
                5,1,3,5,3,7 
            };

            float Qian_x = 0, Qian_y = 0;
            Qian_x = CubLine_3.transform.localPosition.x + CubLine_5.transform.localPosition.x;
            Qian_y = CubLine_3.transform.localPosition.y + CubLine_1.transform.localPosition.y;

            // Center z is point 2's z and the size on z is zero, so this collider is also flat
            // across x and y.
            Qian.GetComponent<BoxCollider>().center = new Vector3(Qian_x / 2, Qian_y / 2, CubLine_2.transform.localPosition.z);
            Qian.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_3.transform.position, CubLine_5.transform.position), Vector3.Distance(CubLine_1.transform.position, CubLine_3.transform.position), 0);
        }

        //上面板
        {
            // Quad corners are points 6, 7, 0 and 1.
            MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_6.transform.position);
            MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_7.transform.position);
            MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_0.transform.position);
            MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_1.transform.position);
            MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_6.transform.position);
            MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_7.transform.position);
            MeshVertices_4[6] = transform.InverseTransformPoint(CubLine_0.transform.position);
            MeshVertices_4[7] = transform.InverseTransformPoint(CubLine_1.transform.position);
            Top.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;

            Top.GetComponent<MeshFilter>().mesh.triangles = new int[] {
                0,3,1,0,2,3,
                0,1,5,0,5,4,
                2,7,3,2,6,7,
                2,0,4,2,4,6,
                5,6,4,5,7,6,
                5,1,3,5,3,7  
            };

            float Top_x = 0, Top_z = 0;
            Top_x = CubLine_1.transform.localPosition.x + CubLine_7.transform.localPosition.x;
            Top_z = CubLine_1.transform.localPosition.z + CubLine_0.transform.localPosition.z;

            // Center y is point 1's local y and the size on y is zero, so the collider is a
            // horizontal sheet. Its x and z extents are the world distances from point 1 to 7 and
            // from point 1 to 0.
            Top.GetComponent<BoxCollider>().center = new Vector3(Top_x / 2, CubLine_1.transform.localPosition.y, Top_z / 2);
            Top.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position), 0, Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position));
        }

        //下面板
        {
            // Quad corners are points 2, 3, 4 and 5.
            MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
            MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
            MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
            MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
            MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
            MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
            MeshVertices_5[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
            MeshVertices_5[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
            Down.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;

            Down.GetComponent<MeshFilter>().mesh.triangles = new int[] {
                0,3,1,0,2,3,
                0,1,5,0,5,4,
                2,7,3,2,6,7,
                2,0,4,2,4,6,
                5,6,4,5,7,6,
                5,1,3,5,3,7  
            };

            float Down_x = 0, Down_z = 0;
            Down_x = CubLine_4.transform.localPosition.x + CubLine_2.transform.localPosition.x;
            Down_z = CubLine_4.transform.localPosition.z + CubLine_5.transform.localPosition.z;

            // The collider is placed at point 4's local y. The size on the next line measures
            // points 1 to 7 and 1 to 0, the same edges as the top panel, not edges between points
            // of this quad.
            Down.GetComponent<BoxCollider>().center = new Vector3(Down_x / 2, CubLine_4.transform.localPosition.y, Down_z / 2);
            Down.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position), 0, Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position));
        }

        //几个面的总碰撞体
        {
            // All eight points are distinct here, with no repeats.
            MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
            MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
            MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
            MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
            MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
            MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
            MeshVertices_Select[6] = transform.InverseTransformPoint(CubLine_6.transform.position);
            MeshVertices_Select[7] = transform.InverseTransformPoint(CubLine_7.transform.position);
            ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;

            // Twelve triangles, two for each of six four-point faces: 0-1-2-3, 0-2-4-6, 0-1-6-7,
            // 2-3-4-5, 4-5-6-7 and 1-3-5-7. These are the same point sets used by the six panels,
            // and every point belongs to exactly three faces.
            ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] {
                0,3,1,0,2,3,0,4,2,0,6,4,
                0,1,7,0,7,6,
                2,5,3,2,4,5,
                5,4,6,5,6,7,
                5,7,1,5,1,3
            };
            // The center on each axis is a midpoint of point 0 with one neighbour: 6 for x, 2 for
            // y and 1 for z. For example, 0 at (0,2,0), 6 at (3,2,0), 2 at (0,0,0) and 1 at
            // (0,2,1) give a center of (1.5, 1, 0.5).
            ForSelect.GetComponent<BoxCollider>().center = new Vector3((CubLine_0.transform.localPosition.x + CubLine_6.transform.localPosition.x) / 2, (CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y) / 2, (CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z) / 2);
            // Each side is a world distance plus 0.001. With the points above the size is (3.001,
            // 2.001, 1.001), and no side reaches zero even if two points meet.
            ForSelect.GetComponent<BoxCollider>().size = new Vector3(Vector3.Distance(CubLine_0.transform.position, CubLine_6.transform.position) + 0.001f, Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position) + 0.001f, Vector3.Distance(CubLine_0.transform.position, CubLine_1.transform.position) + 0.001f);
        }
    }
}
