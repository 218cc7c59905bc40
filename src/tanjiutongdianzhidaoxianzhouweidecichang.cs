/*
 * Drives a scene with a switch, a small needle, a diagram of four needles, arrows and a light.
 * Start writes the scene names and camera settings into the static Lab3D. Update reads
 * scriptOpenOff.IsOpen each frame: when it is closed, the diagram, light and arrows are hidden and
 * the small needle eases back to identity. When it is open, the needles ease toward angles chosen
 * by isRightToLeft, and the arrows are shown only while IsShowI is set. The three click handlers
 * flip the direction, toggle the arrows or reload the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tanjiutongdianzhidaoxianzhouweidecichang : MonoBehaviour 
{
    public Text ButtonTest;

    public bool IsShowI = false;

    public GameObject jiantou1;

    public bool isKaiGuanOn = false;
	public Transform kaiguan;

	public Transform dir;

	public float kaiguanOffset;

	public Transform pointLight;

	public Transform dianYuan;

	public bool isRightToLeft = false;

	public Transform xiaoCiZhenRot;

	public Transform jianTouTra;

	public Transform shiYiTuJianTouTra;

	public Transform huanTra;

	public Transform shiYiTu;


	public Transform shiYiTuCiZhen1;

	public Transform shiYiTuCiZhen2;

	public Transform shiYiTuCiZhen3;

	public Transform shiYiTuCiZhen4;

	public float speed;

	private Color minColor;

	private Color maxColor;

	private float minIntensity;

	private float maxIntensity;

	public float fBili;

	public OpenOffCtrl scriptOpenOff;
    // Use this for initialization
    void Start()
    {
        Lab3D.titleNamePY = "tanjiutongdianzhidaoxianzhouweidecichang";

        Lab3D.currentSceneNotesName = "实验目的、原理探究";

        Lab3D.currentSceneName = "041-OpticsCentricBrightens3Dstudy";

        Lab3D.currentSceneTitleName = "光心、明亮三维探究";

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, (0.45f), (-0.8f));

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, (0.35f), (0f));

        // Camera settings are written before iniTCamrea is called with the main camera and slot 1.
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        // A neutral grey background with each channel at 80/255.
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255, 80f / 255f, (1f));

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        
    }


	void Update ()
	{
		if (!scriptOpenOff.IsOpen) 
		{
			shiYiTu.gameObject.SetActive (false);

			pointLight.gameObject.SetActive (false);

			jianTouTra.gameObject.SetActive (false);

			shiYiTuJianTouTra.gameObject.SetActive (false);

			// Lerp uses a fixed fraction per frame, so the needle approaches its target gradually.
			// With speed 5 at 60 fps, it closes about 8% of the remaining angle each frame.
			xiaoCiZhenRot.localRotation = Quaternion.Lerp (xiaoCiZhenRot.localRotation, Quaternion.identity, speed * Time.deltaTime);
		}
		else 
		{
			
			shiYiTu.gameObject.SetActive (true);

			pointLight.gameObject.SetActive (true);

			// The diagram needles and the small needle always take opposite targets for each
			// direction: 180 and 90 degrees, or 0 and 270.
			if (!isRightToLeft) 
			{
				
				shiYiTuCiZhen1.localRotation = Quaternion.Lerp (shiYiTuCiZhen1.localRotation, Quaternion.Euler (new Vector3(0,180,0)), speed * Time.deltaTime);

				shiYiTuCiZhen2.localRotation = Quaternion.Lerp (shiYiTuCiZhen2.localRotation, Quaternion.Euler (new Vector3(0,180,0)), speed * Time.deltaTime);

				shiYiTuCiZhen3.localRotation = Quaternion.Lerp (shiYiTuCiZhen3.localRotation, Quaternion.Euler (new Vector3(0,180,0)), speed * Time.deltaTime);

				shiYiTuCiZhen4.localRotation = Quaternion.Lerp (shiYiTuCiZhen4.localRotation, Quaternion.Euler (new Vector3(0,180,0)), speed * Time.deltaTime);

				xiaoCiZhenRot.localRotation = Quaternion.Lerp (xiaoCiZhenRot.localRotation, Quaternion.Euler (new Vector3 (0, 90, 0)), speed * Time.deltaTime);

			}

			else 
			{

				shiYiTuCiZhen1.localRotation = Quaternion.Lerp (shiYiTuCiZhen1.localRotation, Quaternion.Euler (new Vector3(0,0,0)), speed * Time.deltaTime);

				shiYiTuCiZhen2.localRotation = Quaternion.Lerp (shiYiTuCiZhen2.localRotation, Quaternion.Euler (new Vector3(0,0,0)), speed * Time.deltaTime);

				shiYiTuCiZhen3.localRotation = Quaternion.Lerp (shiYiTuCiZhen3.localRotation, Quaternion.Euler (new Vector3(0,0,0)), speed * Time.deltaTime);

				shiYiTuCiZhen4.localRotation = Quaternion.Lerp (shiYiTuCiZhen4.localRotation, Quaternion.Euler (new Vector3(0,0,0)), speed * Time.deltaTime);

				xiaoCiZhenRot.localRotation = Quaternion.Lerp (xiaoCiZhenRot.localRotation, Quaternion.Euler (new Vector3 (0, 270, 0)), speed * Time.deltaTime);

			}

			// Arrow visibility is applied every frame while the switch is open, so toggling
			// IsShowI takes effect on the next frame.
			if (!IsShowI)
			{
				shiYiTuJianTouTra.gameObject.SetActive (false);

				jianTouTra.gameObject.SetActive (false);
			}
			else
			{
				shiYiTuJianTouTra.gameObject.SetActive (true);

				jianTouTra.gameObject.SetActive (true);
			}
			
		}
	}

	public void OnClickChangeIButton()
	{
		// Adding 180 degrees twice returns to the start, so each flip stays in step with the
		// isRightToLeft toggle below. This keeps the arrows and needle targets consistent.
		shiYiTuJianTouTra.localEulerAngles += new Vector3(0,0,180);

        jianTouTra.localEulerAngles += new Vector3 (0, 0, 180);

		dianYuan.localEulerAngles += new Vector3 (0, 180, 0);
		
		huanTra.localEulerAngles += new Vector3 (0, 0, 180);

		isRightToLeft = !isRightToLeft;
    }


    public void OnClickRestartButton()
	{
		Scene scene;

		scene = SceneManager.GetActiveScene();

		// Lab3D is static and outlives the scene reload, so its object list is emptied first to
		// avoid carrying stale entries into the fresh scene.
		Lab3D.labObjs.Clear();
        //重新加载当前场景
        SceneManager.LoadScene(scene.name);
    }

	public void OnClickShowIDirButton()
	{
        IsShowI = !IsShowI;

        // The label is chosen from the new IsShowI value after the toggle.
        if (!IsShowI)
            ButtonTest.text = "显示正向电流";
        else
            ButtonTest.text = "显示反向电流";
    }
}
