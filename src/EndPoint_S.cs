/*
 * Traces a ray from a given start point toward this object and works out ZSL, the value of the
 * medium the ray ends in. The ray is stepped forward hit by hit against only the two masked
 * layers. Each hit on one of the listed named parts toggles that part's root object in CollidObj:
 * it is added on the first hit and removed on the next, which counts as leaving it. When the ray
 * reaches a Colloid-layer collider, ZSL is read from the last object still in the list, or set to
 * 1 when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndPoint_S : MonoBehaviour {
    public List<GameObject> CollidObj;//存储碰撞线
    public float ZSL;//存储折射率

    public Vector3 EndPointPos;//yanshen 
    Vector3 RayStarPos;
    Vector3 RayDirection;
    Ray ray;
    RaycastHit hit;
    LayerMask mask;
    int CollidObj_Int = -1;
    int nReflections;
    void Awake()
    {
        // Only these two layers are cast against, so colliders on any other layer are passed
        // through unseen.
        mask = (1 << LayerMask.NameToLayer("YanShenPoint")) | (1 << LayerMask.NameToLayer("Colloid"));
    }

    public void HuangJinJianCe_(Vector3 StarPos)//jianche chuguang
    {
        RayStarPos = StarPos;
        RayDirection = transform.position - RayStarPos;
        CollidObj.Clear();
        nReflections = 1;

        // The bound grows by one after each processed hit, so a raycast miss ends the loop:
        // continue advances i to equal nReflections.
        for (int i = 0; i < nReflections; i++)
        {
            ray = new Ray(RayStarPos, RayDirection);
            if (!Physics.Raycast(ray, out hit, 1000, mask))
            {
                continue;
            }

            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("Colloid"))
            {
                if (CollidObj.Count == 0)
                {
                    ZSL = 1f;
                }
                else
                {
                    ZSL = CollidObj[CollidObj.Count - 1].GetComponent<ZheSheLv_S>().N;
                }
                return;
            }

            if ((hit.collider.name == "Mirror")
                || (hit.collider.name == "Coll")
                || (hit.collider.name == "Cuvette")
                || (hit.collider.name == "DzLaserAndGatingLoop")
                || (hit.collider.name == "DzStarGrid")
                || (hit.collider.name == "Plane")
                || (hit.collider.name == "DzCoil")
                || (hit.collider.name == "DzFunLensGTroutline")
                || (hit.collider.name.Substring(0, 3) == "PTJ"))
            {
                GameObject a = Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject, 1);

                if (CollidObj.Count == 0)
                {
                    // The first entry reads N from the collider's direct parent, not from the root
                    // object a.
                    ZSL = hit.collider.gameObject.transform.parent.GetComponent<ZheSheLv_S>().N;
                    CollidObj.Add(a);
                }
                else
                {
                    // Matches by root name; if several entries share a name, the last matching
                    // index is kept.
                    for (int h = 0; h < CollidObj.Count; h++)
                    {
                        if (a.name == CollidObj[h].name)
                        {
                            CollidObj_Int = h;
                        }
                    }
                    if (CollidObj_Int == -1)
                    {
                        CollidObj.Add(a);
                    }
                    else
                    {
                        // A repeat hit means the ray has left that object, so it is dropped and
                        // ZSL falls back to 1; the -1 sentinel is restored for the next hit.
                        CollidObj.RemoveAt(CollidObj_Int);
                        CollidObj_Int = -1;
                        ZSL = 1f;
                    }
                }
            }

            // Restarts 0.001 units beyond the hit point along the same direction, so the next cast
            // does not hit the same surface again.
            RayStarPos = ray.GetPoint(Vector3.Distance(RayStarPos, hit.point) + 0.001f);
            nReflections++;
        }
    }
}
