/*
 * Models a container's liquid from lookup tables. HVStep maps a value in column 1 to a level in
 * column 0, and QDStep adds a horizontal offset in column 2 for the tilted case. Load fills HVStep
 * from a binary stream, and CreatInitMesh builds initMesh from HRCount, degStep and HRStep.
 * DrawLiquid needs both steps done first: it interpolates the level for liquidV, derives a cut
 * angle when tilted, and cuts initMesh into outMesh through LabMesh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class LabRongQi
{
    public LabRongQi()
    {

    }

    public float[,] HRStep;
    public int HRCount;
    public float degStep;
    public Mesh initMesh;

    public float[,] HVStep;
    public int HVCount;

    public float[,] QDStep;
    public int QDCount;

    public Vector2 qingDaoPoint;


    public float liquidV;
    public Color liquidColor;

    public void Save(BinaryWriter bw)
    {
    }

    public void Load(BinaryReader br)
    {
        // Reads a count, then that many float pairs; rows must rise in column 1 for the
        // interpolation search in DrawLiquid.
        HVCount = br.ReadInt32();
        HVStep = new float[HVCount, 2];
        for (int i = 0; i < HVCount; i++)
        {
            HVStep[i, 0] = br.ReadSingle();
            HVStep[i, 1] = br.ReadSingle();
        }
    }

    public void CreatInitMesh(bool isAroud, bool isTop, bool isBottom, float initMeshScale)
    {
        initMesh = LabMesh.CreatMeshShaoBei(HRCount, degStep, HRStep, isAroud, isTop, isBottom, initMeshScale);
    }

    public float DrawLiquid(float deg, Mesh outMesh, MeshRenderer innerMeshRender, bool isQingDao)
    {
        float v, x, z, deg1;
        int j;

        x = 0;
        z = 0;
        v = liquidV;
        deg = 0;
        deg1 = 0;

        // Returns 0 and leaves outMesh and the material untouched when there is essentially no
        // liquid.
        if (liquidV < 0.001)
        {
            return deg;
        }
        // This test comes before the tilt branch, so a full container is drawn untilted even when
        // isQingDao is set.
        if (liquidV >= HVStep[HVCount - 1, 1])
        {
            x = HVStep[HVCount - 1, 0];
        }
        else if (isQingDao)
        {
            if (v > QDStep[QDCount - 1, 1])
            {
                x = QDStep[QDCount - 1, 0];
                z = QDStep[QDCount - 1, 2];
            }
            else
            {
                for (j = 0; j < QDCount - 1; j++)
                {
                    if (v >= QDStep[j, 1])
                    {
                        if (v < QDStep[j + 1, 1])
                        {
                            // Linear interpolation: 1 - (v[j+1]-v)/(v[j+1]-v[j]) equals
                            // (v-v[j])/(v[j+1]-v[j]). For rows (0,0) and (2,10) with v = 5 the
                            // factor is 0.5, giving x = 1. If v is below the first row, x and z
                            // stay 0.
                            x = QDStep[j, 0] + (1 - (QDStep[j + 1, 1] - v) / (QDStep[j + 1, 1] - QDStep[j, 1])) * (QDStep[j + 1, 0] - QDStep[j, 0]);
                            z = QDStep[j, 2] + (1 - (QDStep[j + 1, 1] - v) / (QDStep[j + 1, 1] - QDStep[j, 1])) * (QDStep[j + 1, 2] - QDStep[j, 2]);
                            break;
                        }
                    }
                }
            }
            // Takes the angle between the vertical and the line from qingDaoPoint to (z, x),
            // converts it to degrees and takes its complement. With qingDaoPoint at the origin and
            // z = x = 1 the ratio is about 0.707, so deg is 45° and deg1 is 45.
            deg = Mathf.Acos(Mathf.Abs(qingDaoPoint.y - x) / Vector2.Distance(qingDaoPoint, new Vector2(z, x)));
            deg1 = 90 - deg * 180 / Mathf.PI;
        }
        else
        {
            if (v > HVStep[HVCount - 1, 1])
            {
                x = HVStep[HVCount - 1, 0];
            }
            else
            {
                for (j = 0; j < HVCount - 1; j++)
                {
                    if (v >= HVStep[j, 1])
                    {
                        if (v < HVStep[j + 1, 1])
                        {
                            x = HVStep[j, 0] + (1 - (HVStep[j + 1, 1] - v) / (HVStep[j + 1, 1] - HVStep[j, 1])) * (HVStep[j + 1, 0] - HVStep[j, 0]);
                            break;
                        }
                    }
                }
            }
        }

        innerMeshRender.material.color = liquidColor;
        // z becomes the local x coordinate and the interpolated level the local y coordinate of
        // the cut point.
        Vector3 qingDaoPointLocal = new Vector3(z, x, 0);
        LabMesh.CreatCutMesh(1, -deg1, qingDaoPointLocal, initMesh, outMesh);
        return deg1;
    }

}
