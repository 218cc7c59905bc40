/*
 * Acts as a switch for a lamp. Clicking the object, or pressing the trigger while ShowLine reports
 * it held, swaps it between a lit pose (x 270) and an unlit pose (x 315) and turns the lens flare
 * on or off to match. While the flare is on, its brightness and the point light fall as eyj moves
 * right. A value i, taken from the eyj–eyj2 distance, sets needle zz's angle. A "tb1" trigger
 * entry schedules a single pose correction 0.2 s later. Start also sets the scene's camera,
 * background and titles on Lab3D.
 */
using UnityEngine;

public class yongqianbixingkongzhixiaodenpaodeliangdu : MonoBehaviour
{

    float fTimeTriggleExit;

    private bool Isch = false;

    bool isbihe;

    // lensflare
    public LensFlare dengpao;
    public Light pointLight;
    public Transform eyj;
    public Transform eyj2;

    public Transform zz;

    private float r;
    private float i;

    void Start()
    {
        dengpao.enabled = false;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.268f, -0.6f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.18f, 0f);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);

        Lab3D.currentSceneName = "TongDianDaoXianZaiCiChangZhongSuoShouAnPeiLiDaXiao";

        Lab3D.currentSceneTitleName = "实验十四：通电导线在磁场中所受安培力与磁场方向关系的探究";

        Lab3D.currentSceneNotesName = "李明老师";

        Lab3D.titleNamePY = "实验30：通电导线在磁场中所受安培力与磁场方向关系的探究";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera").GetComponent<Camera>(), 1);
    }

    void Update()
    {
        if (dengpao.enabled == true)
        {
            // Over eyj's x range from -0.29 to -0.10, brightness falls linearly from 0.7 to 0.42.
            // For example, x = -0.195 gives 0.56.
            dengpao.brightness = 0.7f - 0.28f * (this.eyj.position.x + 0.29f) / 0.19f;

            // Intensity runs from 4.5 at x = -0.29 down to 1.08 at x = -0.10.
            pointLight.intensity = 4.5f - (this.eyj.position.x + 0.29f) * 18f;

            r = 4 + 4 * Vector3.Distance(eyj.position, eyj2.position);

            // r is at least 4, so i is at most 2. For example, eyj and eyj2 0.25 apart give r = 5
            // and i = 1.5.
            i = 6f / (r - 1f);
        }
        else
        {
            pointLight.intensity = 0;

            i = 0;
        }

        // The needle rests at 22.5 degrees z when i = 0 (lamp off) and turns 22.5 degrees per unit
        // of i, so i = 1.5 gives -11.25.
        iTween.RotateUpdate(zz.gameObject, new Vector3(zz.rotation.eulerAngles.x, zz.rotation.eulerAngles.y, 22.5f - 22.5f * i), 1);

        // A zero fTimeTriggleExit means no tb1 entry has happened yet. Isch limits the correction
        // to one run per entry.
        if (Time.time - fTimeTriggleExit > 0.2f && fTimeTriggleExit != 0 && !Isch)
        {
            Vector3 w = this.transform.rotation.eulerAngles;

            if (w.x > 314)
            {
                transform.rotation = Quaternion.Euler(270f, 270, 270);
                dengpao.enabled = true;
            }
            else
            {
                transform.rotation = Quaternion.Euler(315, 270, 270);
                dengpao.enabled = false;
            }

            Isch = true;
        }

        if (ShowLine.ObjInHandforRay != null)
        {
            // The controller-trigger path toggles the same way as OnMouseUp.
            if (ShowLine.ObjInHandforRay == this.gameObject && ShowLine.TriggerPressedThisFrame)
            {
                if (isbihe)
                {
                    transform.rotation = Quaternion.Euler(315, 270, 270);
                    dengpao.enabled = false;
                    isbihe = false;
                }
                else
                {
                    transform.rotation = Quaternion.Euler(270f, 270, 270);
                    dengpao.enabled = true;
                    isbihe = true;
                }
            }
        }
    }

    private void OnMouseUp()
    {
        if (isbihe)
        {
            transform.rotation = Quaternion.Euler(315, 270, 270);

            isbihe = false;

            dengpao.enabled = false;
        }
        else
        {
            transform.rotation = Quaternion.Euler(270f, 270, 270);

            isbihe = true;

            dengpao.enabled = true;
        }
    }





    void OnTriggerEnter(Collider other)
    {
        // Entering a tb1 collider arms the delayed correction in Update.
        if (other.tag == "tb1")
        {
            fTimeTriggleExit = Time.time;

            Isch = false;
        }
    }


}
