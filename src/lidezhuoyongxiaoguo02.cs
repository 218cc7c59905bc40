/*
 * Sets the scene's camera defaults and title texts on Start, then pulls its own rigidbody toward
 * ct each frame, but only while ct is switched on and the body is not touching the glass collider.
 * Three button handlers toggle ct, put the body back at a fixed spot, or reload the active scene.
 * addf is set by the collision callbacks and by click1; b is set only by click1.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class lidezhuoyongxiaoguo02 : MonoBehaviour {

    GameObject gmeObjMain = null;
    public Transform ct;

    /// <summary>
    /// True after leaving the glass collider or after click1, and false while in contact with it;
    /// Update applies force only while this is true.
    /// </summary>
    private bool addf = false;

    /// <summary>
    /// Matches ct's active state; it flips on each click1.
    /// </summary>
    private bool b = false;

    void Awake() {
        // Takes its own object, then renames it with a running counter so each copy gets a
        // distinct name.
        gmeObjMain = gameObject;
        gmeObjMain.name = "kechibiao" + Lab3D.ObjNameNO++;
    }



    void Start() {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0);
        // These share the Lab3D.labScene fields with phy_chu_062.Start, so the camera values that
        // stay depend on which Start runs last.
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.currentSceneName = "phy_chu_062";
        Lab3D.currentSceneTitleName = "液体内压强";                      
        Lab3D.currentSceneNotesName = "《液体内的压强》由漏斗、阀门、橡皮膜、水桶、橡皮筋等组成。操纵者可根据自己的需要控制“漏斗”在水桶中的位置，输入U形管深度，从而得到液体对橡皮膜的压力和压强。\n液体内部压强的特点：\n1.在同种液体的内部同一深度处，向各个方向的压强都相等；\n2.在同种液体的内部，液体压强随深度的增加而增大；\n3.在不同的液体内部同一深度处，其压强一般不同。液体密度越大，深度越深，液体的压强越大。";

        Lab3D.titleNamePY = "YeTiNeiYaQiang";
    }




    void Update() {

        float distance;   



        if (addf)
        { 


            distance = Vector3.Distance(ct.position, transform.position);

            if (b)
            {
                distance = Vector3.Distance(ct.position, transform.position);

              if (distance < 1) {

                    // The force is the clamped factor times the offset to ct. At distance 0.5 the
                    // factor is 0.2, at 0.1 it is clamped to 0.5, and at 0.9 it is about 0.11. At
                    // distance 0 the division gives infinity, which is clamped to 0.5, but the
                    // offset is zero, so no force results.
                    transform.GetComponent<Rigidbody>().AddForce(Mathf.Clamp(0.1f / distance, 0.1f, 0.5f) * (ct.position - transform.position));

                 }

            }
        
        }
    }



    void OnCollisionEnter(Collision collision)
    {

        if (collision.collider.name == "TSLproNode_062_glass")
        {
            addf = false;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.collider.name == "TSLproNode_062_glass")
        {
            addf = true;

        }
    }

    public void click1() {
        b = !b;
        ct.gameObject.SetActive(b);
     
        Lab3D.UpdatePlayerAndPlayerControl();
        addf = true;
    }


    public void click2() {

        transform.position = new Vector3(-0.47F, 0.0949f, 0);

        // Both velocities are cleared so the moved body starts from rest rather than keeping its
        // earlier motion.
        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

    }



    public void click3() {

        // The list is cleared before the reload, so the new scene's objects start from an empty
        // collection.
        Lab3D.labObjs.Clear();

        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }
}
