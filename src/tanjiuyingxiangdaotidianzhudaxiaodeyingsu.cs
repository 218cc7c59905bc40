/*
 * Lets the user drag a probe inside a clamped box and snap it into a socket, whose collider name
 * must equal othername. On entering a socket the probe writes that socket's tag into the shared
 * script's tp or tp2. Each frame Update picks a needle target angle from those two tags and the
 * switch state, and FixedUpdate eases the zizhen needle toward that target with a damped spring.
 * The second class holds tp and tp2 and sets up the scene names and camera once on Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using HighlightingSystem;

public partial class tanjiuyingxiangdaotidianzhudaxiaodeyingsu : MonoBehaviour
{
	/// <summary>
	/// minpos and maxpos bound the drag; v3 is where the probe returns on release; the offset keeps
	/// the grabbed point under the cursor.
	/// </summary>
	Vector3 minpos, maxpos, v3, _vec3TargetScreenSpace, _vec3MouseScreenSpace, _vec3Offset, _vec3TargetWorldSpace;
	private Transform _trans;
	
    public GameObject zizhen;
    public string othername;
    public string no;
    private bool isMoveCurrObj;

    public Transform kg;
    public Transform dot;
    public Transform cydot;

    public bool b;
    private bool isTrigger;

    /// <summary>
    /// Shared by the probes: the one named "tp_probe" writes tp and any other writes tp2.
    /// </summary>
    public tanjiuyingxiangdaotidianzhudaxiaodeyingsu_kg script;

    public OpenOffCtrl _OpenOffCtrl;

    public float anglePH;
    public float angleF;
    public float angleV;
    public float angleS;

    private bool IsMove = false;
    private bool IsFirstFrameDown = false;
    // Use this for initialization

    void Awake()
    {
        _trans = transform;
       
        // The clamp box depends on othername; min and max z are equal, so dragging pins z at 0.005
        // past the start z.
        if (othername == "压力传感器两头")
        {
            maxpos = new Vector3(-0.46f, 0.35f, transform.position.z + 0.005f);
        }
        else
        {
            maxpos = new Vector3(0.54f, 0.35f, transform.position.z + 0.005f);
        }

        if (othername == "压力传感器两头")
        {
            minpos = new Vector3(-0.52f, 0.05f, transform.position.z + 0.005f);
        }
        else
        {
            minpos = new Vector3(-0.02f, 0.05f, transform.position.z + 0.005f);
        }
        v3 = transform.position;
    }

    

    /// <summary>
    /// Runs as a coroutine that keeps moving the probe once per physics step for as long as the
    /// left button is held.
    /// </summary>
    IEnumerator OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;

        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
        // Offset between the object and the cursor's world point at the same screen depth, so the
        // object does not jump on grab.
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);

        while (Input.GetMouseButton(0))
        {
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;

            _vec3TargetWorldSpace = new Vector3(Mathf.Clamp(_vec3TargetWorldSpace.x, minpos.x, maxpos.x), Mathf.Clamp(_vec3TargetWorldSpace.y, minpos.y, maxpos.y), Mathf.Clamp(_vec3TargetWorldSpace.z, minpos.z, maxpos.z));

            _trans.localPosition = _vec3TargetWorldSpace;
            yield return new WaitForFixedUpdate();
        }

    }

    /// <summary>
    /// b is true only while the probe is in a matching socket, so on release it snaps to v3 and
    /// hides gmeShou.
    /// </summary>
    void OnMouseUp()
    {
        if (b)
        {
            transform.position = v3;
            gmeShou.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Same return as on release, but b is also cleared so this runs once per socket entry.
        if (Lab3D.mouseState == 0)
        {
            if (b)
            {
                transform.position = v3;
                gmeShou.SetActive(false);
                b = false;
            }
        }

        cydot.position = dot.position;

        // Target needs the switch open and both probes on the same tag, e.g. both "3" gives -4.5;
        // any mismatch or an unlisted tag leaves 22.5 or the previous value.
        if (_OpenOffCtrl.IsOpen)
        {
            if (script.tp == script.tp2)
            {
                if (script.tp == string.Empty)
                {
                    anglePH = 22.5f;
                }
                if (script.tp == "3")
                {
                    anglePH = -4.5f;
                }
                if (script.tp == "4")//J2
                {
                    anglePH = 9f;
                }
                if (script.tp == "1")
                {
                    anglePH = -31.5f;
                }
                if (script.tp == "2")
                {
                    anglePH = -38f;
                }
            }
            else
            {
                anglePH = 22.5f;
            }
        }
        else
        {
            anglePH = 22.5f;
        }
    }

    void FixedUpdate()
    {
        // Damping is three times stronger than in the standalone needle; the rest point is still
        // 1.02 × anglePH.
        angleF = anglePH * 0.01f + (anglePH - angleS) / 2f - angleV / 1f;
        angleV += angleF / 5f * Time.fixedDeltaTime * 80f;
        angleS += angleV / 5f * Time.fixedDeltaTime * 80f;
        zizhen.transform.localEulerAngles = new Vector3(37, 0, angleS);

        // Shows gmeShou at transStay when ShowLine's shot object has this object's name.
        if (Lab3D.mouseState == 1)
        {
            if (ShowLine.ShotObj != null)
            {
                if (ShowLine.ShotObj.name == this.gameObject.name)
                {
                    if (!gmeShou.activeSelf)
                    {
                        gmeShou.SetActive(true);
                        gmeShou.transform.localPosition = transStay.localPosition;
                    }
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit _hit;
            // Only the first collider hit counts, matched by name, not by reference.
            if (Physics.Raycast(_ray, out _hit))
            {
                if (_hit.collider.name == this.gameObject.name)
                {
                    gmeShou.SetActive(true);
                    isMoveCurrObj = true;
                    gmeShou.transform.localPosition = transStay.localPosition;
                }
            }
        }

        if (Lab3D.mouseState == 0)
        {
            if (ShowLine.ObjInHandforRay != null)
            {
                if (ShowLine.ObjInHandforRay == this.gameObject)//鼠标按下移动压力计探头！！！！！！！
                {
                    if (b)
                    {
                        transform.position = v3;
                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Stores the socket's tag and aligns x and y to the socket, keeping the drag z.
        if (other.name == othername)
        {
            no = other.transform.tag;
            if (this.gameObject.name == "tp_probe")
            {
                script.tp = no;
            }
            else
            {
                script.tp2 = no;
            }
            transform.position = new Vector3(other.transform.position.x, other.transform.position.y, transform.position.z);
            b = true;
        }

        // Runs for any collider with a parent, so touching a non-matching object also moves the
        // return point.
        if (other.transform.parent != null)
        {
            v3 = other.transform.parent.position;
        }

        // Update overwrites this on the next frame whenever the switch is open and the tags match.
        anglePH = 22.5f;
    }

    void OnTriggerExit(Collider other)
    {
        // b clears on leaving any collider, but the tag is cleared only for the matching socket.
        b = false;
        if (other.name == othername)
        {
            no = string.Empty;
            if (this.gameObject.name == "tp_probe")
            {
                script.tp = no;
            }
            else
            {
                script.tp2 = no;
            }
            anglePH = 22.5f;
        }
    }

    public GameObject gmeShou;
    public Transform transAwake;
    public Transform transStay;
}

/// <summary>
/// Holds the two probes' socket tags; its Start resets isbihe and sets Lab3D scene names and camera
/// values.
/// </summary>
public class tanjiuyingxiangdaotidianzhudaxiaodeyingsu_kg : MonoBehaviour
{
    private float fTimeTriggleExit;
	private bool Isch;
	public static bool isbihe = false;
	
    public string tp;
    public string tp2;

    // Use this for initialization
    void Start ()
    {
        isbihe = false;
            Lab3D.currentSceneName = "探究影响导体电阻大小的因素2";
            Lab3D.currentSceneTitleName = "SCENE_TITLE";
            Lab3D.currentSceneNotesName = "探究影响导体电阻大小的因素2操作演示";
            Lab3D.titleNamePY = "探究影响导体电阻大小的因素";
            //场景一摄像机属性
            Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1.0f);
            // The camera is found by object name; if none exists, GetComponent is called on null
            // and throws.
            Lab3D.labScene.iniTCamrea(GameObject.Find("1-1-2").GetComponent<Camera>(), 1);
            Lab3D.labScene.initCameraPosition1 = new Vector3(-0.014f, 0.3878f, -0.5885f);
            Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.014f, 0.25f, 0);
            Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
