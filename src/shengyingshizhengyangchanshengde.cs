/*
 * Lets the user drag a control point with a mouse ray, a VR controller ray or a hand collider,
 * then on release snaps it back and plays a sound while shaking it. Start registers scene titles
 * and camera settings with Lab3D. Update turns Lab3D.mouseState into the dwn flag, clamps the
 * control point while it is held, and fires shake once when the hold ends.
 */
using UnityEngine;
using Valve.VR;

public class shengyingshizhengyangchanshengde : MonoBehaviour {

	public Transform sp;
	public Transform ctrlpt;
	public AudioClip theSound;
	bool isdrag;
	public bool dwn;

	AudioSource ads;
	bool IsVr;
	GameObject Hand;

	// Use this for initialization
	void Start () {

		Lab3D.currentSceneTitleName = "声音使振杆产生的";
		Lab3D.titleNamePY = "shengyingshizhen";

		Lab3D.currentSceneName = "shengyingshizhen";

		Lab3D.currentSceneNotesName = "声音使振杆产生的"; 

		GetComponent<AudioSource>().Pause();

		Lab3D.labScene.initCameraPosition1=new Vector3(0f,0.45f,-0.8f);
		Lab3D.labScene.initLookAtPosition1=new Vector3(0f,0.25f,0f);
		Lab3D.labScene.initfieldOfView1=Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1=new Color(80.0f/255.0f,80.0f/255.0f,80.0f/255.0f,1f);		
        
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(),1);
        

        ads = transform.GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {

		Ray ray;
		//得到击中物体的信息
		RaycastHit mHit;

		// A press only starts a drag if the ray's first hit is a collider with this object's name;
		// the hit point, with z set to 0, becomes sp.
		if (Lab3D.mouseState == 1)
		{
            if (CameraMain_S.IsChange && CameraMain_S.IsVR)
            {
				ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
            }
            else
            {
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }

			if (Physics.Raycast(ray, out mHit))
			{
				if (mHit.collider.gameObject!=null)
				{
					if (mHit.collider.name == transform.name)
					{
						dwn = true;
						sp.position = new Vector3(mHit.point.x, mHit.point.y, 0);
					}
				}
			}
        }

		if (Lab3D.mouseState == 0)
		{
			dwn = false;
		}

		if (dwn)
		{
			isdrag = true;
			GetComponent<AudioSource>().Stop();
			iTween.Stop();
			// Clamps the point into x -0.06..0.065 and y 0.04..0.08, so sp at (0.1, 0.02) puts it
			// at (0.065, 0.04); z is kept.
			ctrlpt.position = new Vector3(Mathf.Clamp(sp.position.x, -0.06f, 0.065f), Mathf.Clamp(sp.position.y, 0.04f, 0.08f), ctrlpt.position.z);
		}
		else if (isdrag)
		{
			isdrag = false;
			IsVr = false;
			Hand = null;

			ctrlpt.position = new Vector3(0f,0.06f,0f);
			shake();
		}

		if (IsVr)
		{
			// Hand is only set together with IsVr, so this follows the hand until release clears
			// both.
			sp.position = new Vector3(Hand.transform.position.x, Hand.transform.position.y, Hand.transform.position.z);

			if (Lab3D.mouseState == 0)
			{
				dwn = false;
			}
		}

	}

	//产生声音及摇晃球的小棒
	void shake()
	{
		GetComponent<AudioSource>().pitch = 0.28f;
		GetComponent<AudioSource>().volume = 1f;
		GetComponent<AudioSource>().PlayOneShot(theSound);
		iTween.ShakePosition(ctrlpt.gameObject, new Vector3(0, 0.01f,0f), 3.5f);
	}

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "shou")
        {
            if (Lab3D.mouseState ==1)
            {
               dwn = true;
               Hand = other.gameObject;
               IsVr = true;
            }
        }
    }


}
