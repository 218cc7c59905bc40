/*
 * Copies one shared set of physics settings from labObj onto the box colliders of the four edge
 * cubes and of every cube in gmeSubArcCubes. Each collider gets the same bounciness from dTXXS,
 * with NewtonCommon.fTXXS_Min used instead when that value is zero or negative. It also gets
 * static and dynamic friction from dJFC and dDFC, both scaled by dFC_Adjust, and a trigger flag
 * that is the inverse of isEnableCollision. The values are read from labObj at call time, so the
 * colliders only reflect labObj as it was when this last ran.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObjectYH_S : _MovingObject
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPhysicalMaterial_Subs()
    {
        // The value is written first and then read back, so the check sees it after the
        // double-to-float cast; for example, a dTXXS of 0 or -0.2 ends up as fTXXS_Min.
        this.gmeCubeLeft.GetComponent<BoxCollider>().material.bounciness = (float)this.labObj.dTXXS;
        if (this.gmeCubeLeft.GetComponent<BoxCollider>().material.bounciness <= 0f)
        {
            this.gmeCubeLeft.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        // num is the friction scale shared by every collider below; multiplying by 1f leaves
        // dFC_Adjust unchanged. For example, dJFC 0.4 and dFC_Adjust 0.5 give a staticFriction of
        // 0.2.
        float num = 1f * this.labObj.dFC_Adjust;
        this.gmeCubeLeft.GetComponent<BoxCollider>().material.staticFriction = (float)this.labObj.dJFC * num;
        this.gmeCubeLeft.GetComponent<BoxCollider>().material.dynamicFriction = (float)this.labObj.dDFC * num;
        // With collision disabled, the collider becomes a trigger, so it reports overlaps instead
        // of blocking other bodies, and its bounce and friction then have no effect.
        if (this.labObj.isEnableCollision)
        {
            this.gmeCubeLeft.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            this.gmeCubeLeft.GetComponent<BoxCollider>().isTrigger = true;
        }

        // The right, top and bottom cubes repeat the same three steps with the same num.
        this.gmeCubeRight.GetComponent<BoxCollider>().material.bounciness = (float)this.labObj.dTXXS;
        if (this.gmeCubeRight.GetComponent<BoxCollider>().material.bounciness <= 0f)
        {
            this.gmeCubeRight.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        this.gmeCubeRight.GetComponent<BoxCollider>().material.staticFriction = (float)this.labObj.dJFC * num;
        this.gmeCubeRight.GetComponent<BoxCollider>().material.dynamicFriction = (float)this.labObj.dDFC * num;
        if (this.labObj.isEnableCollision)
        {
            this.gmeCubeRight.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            this.gmeCubeRight.GetComponent<BoxCollider>().isTrigger = true;
        }

        this.gmeCubeTop.GetComponent<BoxCollider>().material.bounciness = (float)this.labObj.dTXXS;
        if (this.gmeCubeTop.GetComponent<BoxCollider>().material.bounciness <= 0f)
        {
            this.gmeCubeTop.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        this.gmeCubeTop.GetComponent<BoxCollider>().material.staticFriction = (float)this.labObj.dJFC * num;
        this.gmeCubeTop.GetComponent<BoxCollider>().material.dynamicFriction = (float)this.labObj.dDFC * num;
        if (this.labObj.isEnableCollision)
        {
            this.gmeCubeTop.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            this.gmeCubeTop.GetComponent<BoxCollider>().isTrigger = true;
        }

        this.gmeCubeBottom.GetComponent<BoxCollider>().material.bounciness = (float)this.labObj.dTXXS;
        if (this.gmeCubeBottom.GetComponent<BoxCollider>().material.bounciness <= 0f)
        {
            this.gmeCubeBottom.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        this.gmeCubeBottom.GetComponent<BoxCollider>().material.staticFriction = (float)this.labObj.dJFC * num;
        this.gmeCubeBottom.GetComponent<BoxCollider>().material.dynamicFriction = (float)this.labObj.dDFC * num;
        if (this.labObj.isEnableCollision)
        {
            this.gmeCubeBottom.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            this.gmeCubeBottom.GetComponent<BoxCollider>().isTrigger = true;
        }

        // Each arc cube gets the same settings as the edge cubes; an empty list simply skips this
        // loop.
        for (int j = 0; j < this.gmeSubArcCubes.Count; j++)
        {
            this.gmeSubArcCubes[j].GetComponent<BoxCollider>().material.bounciness = (float)this.labObj.dTXXS;
            if (this.gmeSubArcCubes[j].GetComponent<BoxCollider>().material.bounciness <= 0f)
            {
                this.gmeSubArcCubes[j].GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
            }
            this.gmeSubArcCubes[j].GetComponent<BoxCollider>().material.staticFriction = (float)this.labObj.dJFC * num;
            this.gmeSubArcCubes[j].GetComponent<BoxCollider>().material.dynamicFriction = (float)this.labObj.dDFC * num;
            if (this.labObj.isEnableCollision)
            {
                this.gmeSubArcCubes[j].GetComponent<BoxCollider>().isTrigger = false;
            }
            else
            {
                this.gmeSubArcCubes[j].GetComponent<BoxCollider>().isTrigger = true;
            }
        }
    }
}
