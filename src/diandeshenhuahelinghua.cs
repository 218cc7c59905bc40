/*
 * Records this object's starting state in a LabObject, then sets up the scene camera, title and
 * language. Each frame, it animates two transparent meshes and shrinks a third, depending on which
 * named trigger the object is in. While isreshui holds, gutidian shrinks, linghua fades out and
 * shenghua fades in. Once that stops, isuse keeps a reverse fade running, faster if islenshui is
 * set. The trigger callbacks set the flags, exit clears them, and Again reloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class diandeshenhuahelinghua : MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;
    public Text textBtnReset;

    public GameObject shenghua ;
    public GameObject linghua ;
    public GameObject gutidian ;

    private bool isreshui = false;
    private bool islenshui = false;
    private bool isuse = false;

    private float scalexz = 1;
    private float scaley =  1;

    void Awake()
    {
        gmeObjMain = gameObject;
        labObj = new LabObject();

        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = "diandeshenhuahelinghua";
        labObj.position0 = transform.position;
        labObj.scale0 = transform.localScale;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37484);
    }
    // Use this for initialization
    void Start()
    {
        // The camera is found by a looked-up object name and passed to the scene with index 1.
        Lab3D.labScene.iniTCamrea(GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1884)).GetComponent<Camera>(), 1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneName = "phy_chu_036";

        Lab3D.titleNamePY = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37606);
        Lab3D.currentSceneTitleName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37502);
        Lab3D.currentSceneNotesName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37520);
        ChangeLanguage();

       // Queue 3500 draws both meshes after the default transparent queue of 3000.
       shenghua.GetComponent<Renderer>().material.renderQueue = 3500;
       linghua.GetComponent<Renderer>().material.renderQueue = 3500;

       Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f , 1f);
    }

    // Update is called once per frame
    void Update()
    {
 
        if(isreshui){

            // isuse latches on the first heated frame and is never cleared here, so the reverse
            // branch can only run after heating has started.
            isuse = true;

            UnityEngine.Vector3 vb2 = gutidian.transform.localScale;
                    
            if(vb2.x > 0f){

                // X and z shrink by 0.02 per second and y by 0.05 per second; a y scale of 1
                // reaches 0 after 20 seconds. Once an axis reaches 0, its last computed value is
                // reused.
                scalexz =  vb2.x - 0.02f * Time.deltaTime;

                if(scalexz <= 0f){

                    scalexz = 0f;
                }
            }

            Vector3 vb3 = gutidian.transform.localScale;

            if(vb3.y > 0f ){

                scaley  = vb3.y - 0.05f * Time.deltaTime;

                if(scaley <= 0f){

                    scaley = 0f ;
                }
            }

            gutidian.transform.localScale = new Vector3(scalexz, scaley, scalexz);
            
            Color colordel = linghua.GetComponent<Renderer>().material.color;

            if(colordel.a > 0){
            
                // Alpha drops by 0.25 per second, so a fully opaque linghua fades out in 4
                // seconds, clamped at 0.
                colordel.a -=   1 * 0.25f * Time.deltaTime ;

                if(colordel.a < 0f){

                    colordel.a =  0f;
                }

                linghua.GetComponent<Renderer>().material.color = colordel;
            }

            Color colorSh = shenghua.GetComponent<Renderer>().material.color;

            if(colorSh.a < 1f ){
            
                colorSh.a +=  0.25f * Time.deltaTime ;

                if(colorSh.a >= 1f){

                    colorSh.a =  1f;
                }

                shenghua.GetComponent<Renderer>().material.color = colorSh;
            }
        }
        else if(isuse){

            // The reverse fade runs at 0.05 per second (20 seconds for a full change), or at 0.25
            // per second (4 seconds) while islenshui is set.
            float speedReduction = 0.05f ;

            if(islenshui){

                speedReduction = 0.25f;
            }

            Color lincolor2 = linghua.GetComponent<Renderer>().material.color;

            if(lincolor2.a < 1f){
            
                lincolor2.a +=  speedReduction * Time.deltaTime ;

                if(lincolor2.a > 1f){

                    lincolor2.a =  1f;
                }

                linghua.GetComponent<Renderer>().material.color = lincolor2;
            }

            Color shcolor = shenghua.GetComponent<Renderer>().material.color;

            if(shcolor.a > 0f){

                shcolor.a -=  speedReduction * Time.deltaTime ;

                if(shcolor.a <= 0f){

                    shcolor.a =  0f;
                }

                shenghua.GetComponent<Renderer>().material.color = shcolor;
            }
        }

        // While the object is on the named layer and mouseState is 1, gravity is turned off and
        // velocity zeroed, so physics does not move it. Otherwise, gravity is restored from
        // labObj.isUseGravity, and only horizontal velocity is cleared.
        if (gmeObjMain.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(338)) && Lab3D.mouseState == 1){

            if (labObj.gmeObj.GetComponent<Rigidbody>() != null){

                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                    
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
            }

        }else if (labObj.gmeObj.GetComponent<Rigidbody>() != null){

            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity ;

            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
        }

    }
    
    void OnTriggerEnter(Collider other){

        if(other.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36710)){

            isreshui = true;
            return ;
        }

        if(other.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36726)){

            islenshui = true;
            return ;
        }
    }
    
    void OnTriggerExit(Collider other){

        // Leaving any collider clears both flags, whichever collider it was.
        islenshui = false;
        isreshui = false;

    }
    
    void OnTriggerStay(Collider other){

        // Stay runs every physics step, so a flag cleared by leaving one collider is set again
        // while the object still overlaps a named one.
        if(other.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36710)){

            isreshui = true;
            return ;
        }

        if(other.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36726)){

            islenshui = true;
            return ;
        }
    }

    public void Again()
    {

        if (islenshui)
        {
            islenshui = false;
        }

        if(isreshui)
        {

            isreshui = false;
        }

        // The shared object list is emptied before the scene is reloaded.
        Lab3D.labObjs.Clear();

        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);

    }

    public void ChangeLanguage()
    {

        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // The reset button label is read from the dictionary loaded for currentSceneName, so
        // LoadLanguages must run first.
        textBtnReset.text = Lab3D.languagesDic[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30782)];

    }
}
