/*
 * Drives a scripted iTween animation chain in which each step's onComplete names the next method
 * on this object. qushiguan moves shiguan along a named path, and on completion qsg1 tilts it and
 * sets b. tianjiatansuangai proceeds only after that. It lifts gaizi away, then runs tjtsg1
 * through tjtsg6 to move yaoshi, swap which powder object is shown and set shiguan upright. The
 * chain ends with gaizi going back and yaoshi hidden, detached and returned to the pose saved in
 * Start.
 */
using UnityEngine;

public class fenmoyaopingdequyong : MonoBehaviour
{
	public GameObject shiguan;

	public GameObject yaoshi;

	public GameObject gaizi;

	public GameObject yaoshifenmo;

	public GameObject shiguanfenmo;

	/// <summary>
	/// Set only by qsg1 and never cleared here, so tianjiatansuangai does nothing until the first
	/// qushiguan move has finished.
	/// </summary>
	private bool b;

	private Quaternion ysyaoshiro;

	private Quaternion ysshiguanro;

	private Vector3 ysyaoshi;

	private Vector3 ysshiguan;

	// Start is called before the first frame update
	void Start()
	{
            // Saved so tjtsg6 can put yaoshi back after the chain moves and reparents it.
            ysyaoshi = yaoshi.transform.position;
            ysyaoshiro = yaoshi.transform.rotation;
            ysshiguan = shiguan.transform.position;
            ysshiguanro = shiguan.transform.rotation;
    }

	// Update is called once per frame
	void Update()
	{
		
	}

	public void qushiguan()
	{
		// The callback is looked up by its string name on onCompletetarget, so renaming qsg1 would
		// stop the chain without a compile error.
		iTween.MoveTo(shiguan, iTween.Hash(new object[] {
				"path", iTweenPath.GetPath("shiguanbutongquziquxiao"),
				"time", 2,
				"onComplete", "qsg1",
				"onCompletetarget", this.gameObject
			}));
	}

	void qsg1()
	{
		b = true;
		iTween.RotateTo(shiguan,new Vector3(0,0,-75),1);
	}

	public void tianjiatansuangai()
	{
		if (!b)
		{
			return;
		}

        iTween.RotateTo(gaizi, new Vector3(180, 0, 0), 2);
		
		iTween.MoveTo(gaizi, iTween.Hash(new object[] {
				"path", iTweenPath.GetPath("tuiqu"),
				"time", 2,
				"onComplete", "tjtsg1",
				"onCompletetarget", this.gameObject
			}));
	}

	void tjtsg1()
	{
		yaoshi.SetActive(true);
        // Keeps x and z and changes only y to 0.057. tjtsg2 then raises it to 0.152 over 0.3 s.
        iTween.MoveTo(yaoshi, iTween.Hash(new object[] {
				"position", new Vector3(yaoshi.transform.position.x,0.057f,yaoshi.transform.position.z),
				"time", 2,
				"onComplete", "tjtsg2",
				"onCompletetarget", this.gameObject
			}));
    }
	
	void tjtsg2()
	{
		yaoshifenmo.SetActive(true);
		iTween.MoveTo(yaoshi, iTween.Hash(new object[] {
				"position", new Vector3(yaoshi.transform.position.x,0.152f,yaoshi.transform.position.z),
				"time", 0.3f,
				"onComplete", "tjtsg3",
				"onCompletetarget", this.gameObject, 
				"easetype",iTween.EaseType.linear
			}));
		
	}
	
	void tjtsg3()
	{
		iTween.RotateTo(yaoshi, iTween.Hash(new object[] {
				"rotation", new Vector3(0, 180, 15),
				"time", 0.2f,
				"onComplete", "tjtsg4",
				"onCompletetarget", this.gameObject
			}));
	}
	
	void tjtsg4()
	{
        iTween.MoveTo(yaoshi, iTween.Hash(new object[] {
				"path", iTweenPath.GetPath("shihuishiweiyi"),
				"time", 2,
				"onComplete", "tjtsg5",
				"onCompletetarget", this.gameObject
			}));
	}
	
	void tjtsg5()
	{
		// Parenting makes yaoshi follow shiguan as it turns back to upright.
		yaoshi.transform.parent = shiguan.transform;
        iTween.RotateTo(shiguan, iTween.Hash(new object[] {
				"rotation", new Vector3(0, 0, 0),
				"time", 0.2f,
				"onComplete", "tjtsg6",
				"onCompletetarget", this.gameObject
			}));
		
	}
	
	void tjtsg6()
	{
			yaoshifenmo.SetActive(false);
			shiguanfenmo.SetActive(true);
            yaoshi.SetActive(false);
			// Detached first so it no longer follows shiguan, then given back the world pose from
			// Start.
			yaoshi.transform.parent = null;
			yaoshi.transform.rotation = ysyaoshiro;
			yaoshi.transform.position = ysyaoshi;

			iTween.RotateTo(gaizi, new Vector3(0, 0, 0), 2);

			// This move has no onComplete, so the chain ends here.
			iTween.MoveTo(gaizi, iTween.Hash(new object[] {
				"path", iTweenPath.GetPath("shihuishidaoweiyong"),
				"time", 2,
			}));
	}
}
