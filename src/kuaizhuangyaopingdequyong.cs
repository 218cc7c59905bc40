/*
 * Runs a second iTween chain in which each onComplete names the next step on this object.
 * qushiguan moves shiguan along a path, and qsg1 sets it upright and sets b. tianjiashihuishi acts
 * only once b is true. It lifts gaizi away, and then niezi carries shihuishi along a path.
 * shihuishi is handed to physics, and gaizi returns. Finally shiguan moves along its last path
 * with shihuishi parented to it.
 */
using UnityEngine;

public class kuaizhuangyaopingdequyong : MonoBehaviour
{
	public GameObject shiguan;

	public GameObject shihuishi;

	public GameObject niezi;

	public GameObject gaizi;

	public Transform p1;

	public Transform p2;

	/// <summary>
	/// Set in qsg1 and never reset, so qushiguan must finish before tianjiashihuishi has any
	/// effect.
	/// </summary>
	private bool b;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void qushiguan()
	{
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
		iTween.RotateTo(shiguan,new Vector3(0,0,0),1);
	}

	public void tianjiashihuishi()
	{
		if (b)
		{
			iTween.RotateTo(gaizi, new Vector3(180, 0, 0), 2);

            iTween.MoveTo(gaizi, iTween.Hash(new object[] {
				"path", iTweenPath.GetPath("tuiqu"),
				"time", 2,
				"onComplete", "tjshs1",
				"onCompletetarget", this.gameObject
			}));
        }
    }

	void tjshs1()
	{
        
        niezi.SetActive(true);
		iTween.MoveTo(niezi, iTween.Hash(new object[] {
				"position", new Vector3(niezi.transform.position.x,0.02f,niezi.transform.position.z),
				"time", 2,
				"onComplete", "tjshs2",
				"onCompletetarget", this.gameObject
			}));
        
    }

	void tjshs2()
    {
		shihuishi.SetActive(true);
		// Kinematic while niezi carries it, so gravity and collisions don't pull it away.
		shihuishi.GetComponent<Rigidbody>().isKinematic = true;

        iTween.MoveTo(niezi, iTween.Hash(new object[] {
				"path", iTweenPath.GetPath("shihuishiweiyi"),
				"time", 2,
				"onComplete", "tjshs3",
				"onCompletetarget", this.gameObject
            }));
	}

	void tjshs3()
	{
		    // Fixed local rotations for p1 and p2, set just before shihuishi is released to
		    // physics.
		    p1.localRotation = Quaternion.Euler(-87,90,-90);
		    p2.localRotation = Quaternion.Euler(-93,90,90);
            shihuishi.GetComponent<Rigidbody>().isKinematic = false;

			iTween.MoveTo(gaizi, iTween.Hash(new object[] {
				"path", iTweenPath.GetPath("shihuishidaoweiyong"),
				"time", 2,
				"onComplete", "tjshs4",
				"onCompletetarget", this.gameObject
			}));
			
		    // Runs alongside the path move. tjshs4 fires when the move finishes, not this
		    // rotation.
		    iTween.RotateTo(gaizi, new Vector3(0, 0, 0), 2);
    }

	void tjshs4()
    {

			iTween.MoveTo(shiguan, iTween.Hash(new object[] {
			"path", iTweenPath.GetPath("shigandaoweiyong"),
			"time", 2,
			
			}));
			// Parented and made kinematic again so it rides with shiguan along the final path
			// instead of being left behind by physics.
			shihuishi.transform.parent = shiguan.transform;
			shihuishi.GetComponent<Rigidbody>().isKinematic = true;

			niezi.SetActive(false);
    }
}
