/*
 * Registers the GameObject it is attached to with Lab3D as a kinematic, non-rigidbody lab object,
 * then calls Lab3D.FixPosition and FixVelocity on it every frame. Awake builds a LabObject with a
 * fresh name, a box added through Lab3D.AddTCBoxA, position limits taken from the scene desktop
 * bounds and a two-entry menu, then appends it to Lab3D.labObjs. Start restores the transform from
 * the values Awake captured. Update switches any Rigidbody between a grabbed state and a released
 * state.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class _AoTouJing_1_S : MonoBehaviour
{
    GameObject gmeObjMain;
    /// <summary>
    /// Record shared with Lab3D.labObjs; Start and Update read it, so Awake must have run first.
    /// </summary>
    LabObject labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public _AoTouJing_1_S()
    {
    }

    /// <summary>
    /// Takes the object this script is attached to, then renames it with a counter so each lens gets its
    /// own name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Own Object
gmeObjMain = gameObject;
        
        // New Name
        gmeObjMain.name = "RIGID_OBJECT_NO" + Lab3D.ObjNameNO++;

        // AddObject
        labObj = new LabObject();
        
        // Use Unity Name
        labObj.name = gmeObjMain.name;

        labObj.prefabName = "_AoTouJing_1_S";

        labObj.type = "_AoTouJing_1_S";

        // Box --------------------------------------------------------------------------
        Lab3D.AddTCBoxA(labObj, "T-Box");

        // Rigidbody
        labObj.isRigidbody = false;
        // Gravity
        labObj.isUseGravity = false;
        // Kinematic
        labObj.isKinematic = true;
        
        // CastShadows
        labObj.isCastShadows = true;
        
        // LimitPosition
        labObj.limitPXType = 2;
        labObj.limitEXType = 0;
        labObj.limitPYType = 2;
        labObj.limitEYType = 0;
        labObj.limitPZType = 2;
        labObj.limitEZType = 0;
        // With an orthographic main camera, the position limit types on all three axes become 0
        // instead of 2, while the E types stay 0.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        // Limits are inset from the desktop bounds: with desktopMin (0,0,0) and desktopMax
        // (10,5,8), the minimum is (1,2.1,1.25) and the maximum is (9,4,6.75).
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        // Menu
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, iMenuState and strMenu all hold two entries here, so adding an entry means
        // growing all three together.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int [2];
        labObj.labMenu.strMenu = new String [2];
        labObj.labMenu.strMenu[0] = "RZ旋转";
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu[1] = "菜单打开";
        labObj.labMenu.iMenuState[1] = 1;

        // parentName
        labObj.parentName = String.Empty;

        // for the labObj
        labObj.gmeObj = gmeObjMain;
        // Captured in Awake so that Start can restore this pose, applying eulerAngles0 as a
        // rotation from identity.
        labObj.scale0 = transform.localScale;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        
        // Spawn
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // isRigidbody is set to false in Awake, so this block only runs if the flag is changed
        // before Start.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        // Fix Position
        Lab3D.FixPosition(labObj);
        // Fix velocity
        Lab3D.FixVelocity(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // this.labObj is being grabbed
        if (gmeObjMain.layer == LayerMask.NameToLayer("GrabObjJia") && Lab3D.mouseState == 1)
        {
            // Grabbed means the object is on layer GrabObjJia while Lab3D.mouseState is 1; the
            // body is made non-kinematic with gravity off, put to sleep and stopped.
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                // On release, gravity follows isUseGravity and horizontal velocity is cleared
                // while the vertical part is kept, so (3,-2,1) becomes (0,-2,0).
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);               
            }
        }

        // Fix Position
        Lab3D.FixPosition(labObj);
        // Fix Velocity
        Lab3D.FixVelocity(labObj);
    }
}
