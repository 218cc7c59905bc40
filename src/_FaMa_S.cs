/*
 * Registers the GameObject it sits on as a LabObject in the shared Lab3D registry, then keeps it
 * placed and constrained every frame. Awake renames the object by one of five name prefixes plus a
 * running counter, saves its start transform and rigidbody mass, sets limits on position, rotation
 * and velocity, and adds two LinkToProperty entries and a box through Lab3D.AddTCBoxA before
 * adding it to Lab3D.labObjs. Start reapplies the saved transform and physics flags. Update
 * switches between two states, one when the object is on layer "nhsw" while Lab3D.mouseState is 1
 * and one otherwise, then clamps the object, refreshes its link positions and snaps it to what it
 * is linked to.
 */
using UnityEngine;

public class _FaMa_S : MonoBehaviour {
    /// <summary>
    /// Built in Awake and read by Start, Update and the link methods, so none of them may run
    /// before Awake.
    /// </summary>
    private LabObject labObj;
    /// <summary>
    /// Child whose name starts with a fixed prefix. It is shown by scaling it to 1 and activating
    /// it, and hidden by a near-zero scale plus deactivation.
    /// </summary>
    public GameObject gmeNieZi;
	// Use this for initialization
	void Awake () {
		Lab3D.LinkToProperty linkToProperty;

        // Start and Update use this child without a null check, so the prefab needs a child with
        // this name prefix.
        gmeNieZi= Lab3D.GetChildGameObjectStartsWith(gameObject,"ФязгЛљ");

        labObj = new LabObject();

        // IndexOf matches the prefix anywhere in the name, and the first branch that matches wins.
        // If Lab3D.ObjNameNO is 7, the object becomes prefix_7 and the counter moves to 8. The
        // rename puts the prefix at the start, which the later StartsWith checks depend on. If no
        // prefix matches, type and prefabName stay unset, and the link entries below are still
        // added but with default values only.
        if (gameObject.name.IndexOf("ЗРВц") != -1) {
            gameObject.name="ЗРВц_"+(Lab3D.ObjNameNO++);
            labObj.prefabName = "Prefabs/3D/FaMa.S";
            labObj.type = "ЗРВц";
        } else if (gameObject.name.IndexOf("ОуЗР") != -1) {
            gameObject.name="ОуЗР_"+(Lab3D.ObjNameNO++);
            labObj.prefabName = "Prefabs/3D/FaMa.S";
            labObj.type = "ОуЗР";
        } else if (gameObject.name.IndexOf("ЬъМўАх") != -1) {
            gameObject.name="ЬъМўАх_"+(Lab3D.ObjNameNO++);
            labObj.prefabName = "Prefabs/3D/FaMa.S";
            labObj.type = "ЬъМўАх";
        } else if (gameObject.name.IndexOf("ЛЈПђ") != -1) {
            gameObject.name="ЛЈПђ_"+(Lab3D.ObjNameNO++);
            labObj.prefabName = "Prefabs/3D/FaMa.S";
            labObj.type = "ЛЈПђ";
        } else if (gameObject.name.IndexOf("ЪРНч") != -1) {
            gameObject.name="ЪРНч_"+(Lab3D.ObjNameNO++);
            labObj.prefabName = "Prefabs/3D/FaMa.S";
            labObj.type = "ЪРНч";
        }

        // The name is copied after the rename, so labObj.name carries the counter suffix.
        labObj.gmeObj = gameObject; labObj.name = gameObject.name;
        labObj.parentName = string.Empty;
        
        // These saved values are what Start writes back onto the transform.
        labObj.position0 = transform.position;  
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        
        labObj.isCastShadows=true;  labObj.isRigidbody=true;  labObj.isUseGravity=true;  labObj.isKinematic=false;

        // Reads the mass without a null check, so the object needs a Rigidbody when Awake runs.
        labObj.mass = gameObject.GetComponent<Rigidbody>().mass;
        
        // All three position axes use type 2, which goes with both the minimum and the maximum set
        // below.
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        
        // Inset by 0.02 on x and z from the desktop bounds, with y unchanged. For example, a
        // desktopMin.x of -0.5 gives a limit of -0.48.
        labObj.limitMinPosition=new Vector3(Lab3D.labScene.desktopMin.x+0.02f,Lab3D.labScene.desktopMin.y,Lab3D.labScene.desktopMin.z+0.02f);
        labObj.limitMaxPosition=new Vector3(Lab3D.labScene.desktopMax.x-0.02f,Lab3D.labScene.desktopMax.y,Lab3D.labScene.desktopMax.z-0.02f);

        // The rotation axes use type 1, and only a zero minimum is set.
        labObj.limitEXType=1;
        labObj.limitEYType=1;
        labObj.limitEZType=1;

        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        // Only y uses type 2 with a range of -10 to 0, so the object can fall but not rise under
        // velocity. The x and z axes use type 1 with zero.
        labObj.limitVXType=1;
        labObj.limitVYType=2;  
        labObj.limitVZType=1;

        labObj.limitMinVelocity = new Vector3(0, -10, 0);
        labObj.limitMaxVelocity = new Vector3(0, 0, 0);
        
        // The first entry takes the object's own prefix as both linkType and linkNameSW, with rev
        // type 1 and a zero minimum on each axis.
        linkToProperty = new Lab3D.LinkToProperty();
        if (labObj.name.StartsWith("ЗРВц")) {
            linkToProperty.linkType="ЗРВц";
            linkToProperty.linkNameSW = "ЗРВц";
            
            linkToProperty.position = new Vector3(0, 0, 0);

            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x= 0f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0f;
        } else if (labObj.name.StartsWith("ОуЗР")) {
            linkToProperty.linkType="ОуЗР";
            linkToProperty.linkNameSW = "ОуЗР";
            
            linkToProperty.position = new Vector3(0, 0, 0);

            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x= 0f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0f;
        } else if (labObj.name.StartsWith("ЬъМўАх")) {
            linkToProperty.linkType="ЬъМўАх";
            linkToProperty.linkNameSW = "ЬъМўАх";
            
            linkToProperty.position = new Vector3(0, 0, 0);

            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x= 0f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0f;
        } else if (labObj.name.StartsWith("ЛЈПђ")) {
            linkToProperty.linkType="ЛЈПђ";
            linkToProperty.linkNameSW = "ЛЈПђ";
            
            linkToProperty.position = new Vector3(0, 0, 0);

            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x= 0f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0f;
        } else if (labObj.name.StartsWith("ЪРНч")) {
            linkToProperty.linkType="ЪРНч";
            linkToProperty.linkNameSW = "ЪРНч";
            
            linkToProperty.position = new Vector3(0, 0, 0);

            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x= 0f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0f;
        }
        labObj.linkToPropertys.Add(linkToProperty);  

        // The second entry has a fixed linkType. Its x range is symmetric per prefix; for the
        // first prefix it runs from -0.0206 to 0.0206. Each prefix also gets its own z minimum,
        // and the y and z maximums keep their defaults.
        linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType="КаАх";
        
        linkToProperty.position = new Vector3(0, 0, 0);

        if (labObj.name.StartsWith("ЗРВц")) {
            linkToProperty.linkNameSW = "ЗРВц";

            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x=-0.0206f;
            linkToProperty.rangeMax.x=0.0206f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y=    0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0.01f;
        } else if (labObj.name.StartsWith("ОуЗР")) {
            linkToProperty.linkNameSW = "ОуЗР";

            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x=-0.023f;
            linkToProperty.rangeMax.x=0.023f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0.01f;
        } else if (labObj.name.StartsWith("ЬъМўАх")) {
            linkToProperty.linkNameSW = "ЬъМўАх";

            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x=-0.028f;
            linkToProperty.rangeMax.x=0.028f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z= 0.00f;
        } else if (labObj.name.StartsWith("ЛЈПђ")) {
            linkToProperty.linkNameSW = "ЛЈПђ";

            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x=-0.028f;
            linkToProperty.rangeMax.x=0.028f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z=-0.01f;
        } else if (labObj.name.StartsWith("ЪРНч")) {
            linkToProperty.linkNameSW = "ЪРНч";

            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x=-0.03f;
            linkToProperty.rangeMax.x=0.03f;
            linkToProperty.yRevType =1;
            linkToProperty.rangeMin.y= 0f;
            linkToProperty.zRevType =1;
            linkToProperty.rangeMin.z=-0.01f;
        }
        labObj.linkToPropertys.Add(linkToProperty);  

        // Passes the same prefix that chose the link entries above.
        if (labObj.name.StartsWith("ЗРВц")) {
            Lab3D.AddTCBoxA(labObj,"ЗРВц");
        } else if (labObj.name.StartsWith("ОуЗР")) {
            Lab3D.AddTCBoxA(labObj,"ОуЗР");
        } else if (labObj.name.StartsWith("ЬъМўАх")) {
            Lab3D.AddTCBoxA(labObj,"ЬъМўАх");
        } else if (labObj.name.StartsWith("ЛЈПђ")) {
            Lab3D.AddTCBoxA(labObj,"ЛЈПђ");
        } else if (labObj.name.StartsWith("ЪРНч")) {
            Lab3D.AddTCBoxA(labObj,"ЪРНч");
        }
        
        // Added to the shared list only after every field and entry is filled in.
        Lab3D.labObjs.Add(labObj);  
    }
    
    // Use this for initialization
    void Start () {
        // The child starts hidden, matching the free state in Update.
        gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
        gmeNieZi.SetActive(false);
        
        labObj.gmeObj.transform.position=labObj.position0;
        // Rotating from identity by the saved Euler angles reproduces the orientation captured in
        // Awake.
        labObj.gmeObj.transform.rotation=Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale=labObj.scale0;
        
        // Awake always sets isRigidbody to true, so this block always runs for this script.
        if(labObj.isRigidbody) {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        // Clamps the object and refreshes its link positions once before the first Update.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        
        UpdateLinkByPropertys();
        
        UpdateLinkToPropertys();
    }
    
	// Update is called once per frame
	void Update () {
        // When mouseState returns to 0 the layer is forced back to 0, so the held branch below
        // cannot carry on.
        if(Lab3D.mouseState == 0) {
            gameObject.layer = 0;
        }

        // Clamps before choosing a branch, so the height test works on a limited position.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        
        // Held state: gravity is off, the body sleeps and its velocity is zeroed, so physics does
        // not drift the object while it is moved.
        if (gameObject.layer == LayerMask.NameToLayer("nhsw") && Lab3D.mouseState == 1) {
            if(labObj.gmeObj.GetComponent<Rigidbody>()!=null) {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic=false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();  
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);

                Vector3 v = gameObject.transform.position;
                // If the object is below 0.045 and linked to any of the five types, it is lifted
                // to 0.045. For example, y 0.03 becomes 0.045, while y 0.05 is left unchanged.
                if (v.y < 0.045f) {
                    if(Lab3D.FindLinkedToByType(labObj,"ЗРВц")!=null
                        || Lab3D.FindLinkedToByType(labObj,"ОуЗР")!=null
                        || Lab3D.FindLinkedToByType(labObj,"ЬъМўАх")!=null
                        || Lab3D.FindLinkedToByType(labObj,"ЛЈПђ")!=null
                        || Lab3D.FindLinkedToByType(labObj,"ЪРНч")!=null) {
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x,0.045f,gameObject.transform.position.z);
                    }
                }
            }

            gmeNieZi.transform.localScale = new Vector3(1f, 1f, 1f);
            gmeNieZi.SetActive(true);
        } else {
            // Free state: wakes the body, restores gravity and keeps only vertical velocity. For
            // example, (0.2, -1, 0.1) becomes (0, -1, 0).
            if(labObj.gmeObj.GetComponent<Rigidbody>()!=null) {
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
            }

            gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            gmeNieZi.SetActive(false);
        }

        // Refreshes link data, lets Lab3D update the links, snaps the object to them, then clamps
        // and refreshes again so the stored positions match the final placement for this frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        Lab3D.UpdateLinkTos(labObj);

        UpdateTransFormForLink();

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    public void UpdateLinkByPropertys() {
    }
    public void UpdateLinkToPropertys() {
        // Writes the current world position into every entry, so anything reading these entries
        // sees where the object is now.
        foreach (Lab3D.LinkToProperty linkToProperty in labObj.linkToPropertys) {
            linkToProperty.position=labObj.gmeObj.transform.position;
        } 
    }

    public void UpdateTransFormForLink() {
        // Does nothing while held, so snapping to links does not override the drag.
        if (gameObject.layer == LayerMask.NameToLayer("nhsw") && Lab3D.mouseState == 1) {
            return;
        } 
        
        foreach(Lab3D.LinkedTo linkedTo in labObj.linkedTos) {

            // The first link whose type is not the special one makes the body kinematic, puts it
            // at the linked property's position plus relativePosition, and ends the loop. Any
            // links after it are ignored.
            if(linkedTo.linkType != "ИкЖЗ") {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position=linkedTo.linkByProperty.position+linkedTo.relativePosition;
                break;
            }

            // For links of the special type, only z is aligned with the linked object, and only
            // while on layer nhsw or when it is the sole link.
            if(labObj.gmeObj.layer == LayerMask.NameToLayer("nhsw") || labObj.linkedTos.Count==1) {               
                GameObject gmeLinked;
                // Finds the linked object by its guid and uses its current z position.
                gmeLinked = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
                labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x,labObj.gmeObj.transform.position.y,gmeLinked.transform.position.z);
            }
        }
    }
}
