/*
 * Runs a staged solubility demo. jiarudian and jiaruKMnO4 each reveal a group of dian objects and
 * set a flag; jiashui and jiayou only act once both flags are set. Each then starts a per-frame
 * fill of two yeti meshes, with its diguan shown during the fill. zhengdang only runs after both
 * fills have finished, and then plays the shake, shrink and colour tweens.
 */
using UnityEngine;

public class IheKMnO4zaisuiheqiyouzhongderongjiexing : MonoBehaviour {

	public GameObject[] dian;
    public GameObject[] diguan;
	public GameObject[] shiguan;//拿着的试管
	public Transform[] yeti;
	public Material mat1;
	public Material mat2;
	public float h;

	bool b1;//倒水
	bool b2;
	bool b3;
	bool bb1;
	bool bb2;//高锰酸钾显示
	bool bb3;
	bool bb4;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Each fill raises the shader float "_Float0" by one unit per second of frame time, so going
	/// from 0 to 1 takes about one second.
	/// </summary>
	void Update ()
    {
		if (b1){
			float H = yeti[0].GetComponent<Renderer>().material.GetFloat("_Float0");
			H+=Time.deltaTime*1;
			// Clamping at 1 stops the fill, hides its two diguan and sets the completion flag that
			// zhengdang checks.
			if(H>1){
				H=1;
				b1 = false;
				bb3 = true;
				diguan[0].SetActive(false);
				diguan[2].SetActive(false);
			}
			yeti[0].GetComponent<Renderer>().material.SetFloat("_Float0",H);
			yeti[2].GetComponent<Renderer>().material.SetFloat("_Float0",H);
		}

		if (b2){
			float HH = yeti[1].GetComponent<Renderer>().material.GetFloat("_Float0");
			HH+=Time.deltaTime*1;
			if(HH>1){
				HH=1;
				b2 = false;
				diguan[1].SetActive(false);
				diguan[3].SetActive(false);
				bb4 = true;
			}
			yeti[1].GetComponent<Renderer>().material.SetFloat("_Float0",HH);
			yeti[3].GetComponent<Renderer>().material.SetFloat("_Float0",HH);
		}
	
	}

	public void jiarudian(){
		for(int i = 0; i < 4; i++){
			dian[i].SetActive(true);
		}
		bb1 = true;
	}

	public void jiaruKMnO4(){//加高锰酸钾显色
		for(int i = 4; i < 8; i++){
			dian[i].SetActive(true);
		}
		bb2 = true;
	}

	/// <summary>
	/// Calls made before both jiarudian and jiaruKMnO4 have run return without effect, as does
	/// jiayou.
	/// </summary>
	public void jiashui(){
		if (!bb1){
			return;
        }
        if (!bb2)
        {
			return;
        }
		diguan[0].SetActive(true);
		diguan[2].SetActive(true);
		b1 = true;
	}

	public void jiayou(){
		if (!bb1){
			return;
        }
		if (!bb2){
			return;
        }
		diguan[1].SetActive(true);
		diguan[3].SetActive(true);
		b2 = true;
	}

	/// <summary>
	/// Making all eight dian kinematic stops physics from moving them while the test tubes are
	/// repositioned to height 0.2 and shaken. Four dian then shrink to zero over the same three
	/// seconds that yeti[1] and yeti[2] fade to the mat1 and mat2 colours.
	/// </summary>
	public void zhengdang(){//整个动画
		if (!bb3 || !bb4){
			return;
        }
		for (int i = 0; i < 8; i++){
			dian[i].GetComponent<Rigidbody>().isKinematic =true;
		}
		for (int i = 0; i < 4; i++){
			Vector3 j = shiguan[i].transform.position;
			shiguan[i].transform.position = new Vector3(j.x, 0.2f, j.z);
			iTween.ShakeRotation (shiguan[i],iTween.Hash ("z",new Vector3(0,0,10),"time",3,"islocal",0.01f));
		}
		b3 = true;
		iTween.ScaleTo(dian[2], Vector3.zero,3);
		iTween.ScaleTo(dian[3], Vector3.zero,3);
		iTween.ScaleTo(dian[4], Vector3.zero,3);
		iTween.ScaleTo(dian[5], Vector3.zero,3);

		iTween.ColorTo(yeti[1].gameObject, mat1.color, 3);
		iTween.ColorTo(yeti[2].gameObject, mat2.color, 3);
	}

}
