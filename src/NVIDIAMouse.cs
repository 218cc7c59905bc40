/*
 * Shows a marker sphere where a ray from this camera through the mouse cursor hits a collider,
 * scaled with distance so its on-screen size stays about constant, and only while the 3D mode is
 * "laser". Start creates the marker and fixes the reference distance and size, and Update
 * repositions and rescales it each frame.
 */
using UnityEngine;

public class NVIDIAMouse : MonoBehaviour
{
	GameObject biaojil;
	float d0;//小球初始位置和相机的距离，加载完成初始化获得
	float s0;//小球初始化状态的大小，加载后初始化获得
	float d1;//运行的时候每帧获得小球和相机的距离
	float s1;//小球运行中每帧实时计算的大小

	// Use this for initialization
	void Start ()
	{//初始化获得小球的初始状态
		if (Lab3D.typeOf3D != "laser") {
			return;
		}
		biaojil = (GameObject)Instantiate (Resources.Load ("biaoji"), Vector3.zero, Quaternion.identity);//生成标记小球，有碰撞的时候设置为碰撞的位置
		d0 = 0.8316615f;
		s0 = 0.05f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//下面的内容是类似于激光笔的发射效果，从照相机的屏幕位置发射射线，在碰撞位置放置一个小球
		Ray ray = new Ray ();
		RaycastHit rayHit = new RaycastHit ();
		Vector3 hitScreenPosition = new Vector3 ();
		if (Lab3D.typeOf3D != "laser") {//只有类型laser（激光笔）才显示小球
			return;
		}
		ray = gameObject.GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);//获得从照相机到鼠标在屏幕的点射出的射线
		if (Physics.Raycast (ray, out rayHit)) {
			hitScreenPosition = gameObject.GetComponent<Camera> ().WorldToScreenPoint (rayHit.point);//计算小球位置的时候需要
			// The hit point's screen depth places the marker under the cursor at the hit's depth.
			biaojil.transform.position = gameObject.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, hitScreenPosition.z));//摆放小球，小球位置在碰撞的位置
			d1 = Vector3.Distance (gameObject.transform.position, rayHit.point);//计算小球和相机的距离
			if (d0 != 0) {//计算这一帧实时的小球大小
				// Size grows linearly with distance: at d1 = 1.6633 (twice d0), s1 = 0.1.
				s1 = Mathf.Abs (d1 * s0 / d0);//计算小球大小,小球直径*距离/起始距离
				biaojil.transform.localScale = new Vector3 (s1, s1, s1);//小球大小设置为实时大小
			}
		} else {
			// On a miss the marker floats at depth 0.82, near d0, so the base size fits.
			biaojil.transform.position = gameObject.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.82f));
			biaojil.transform.localScale = new Vector3 (s0, s0, s0);//没有碰撞时小球大小保持初始状态
		}
	}

}
