/*
 * Shared static state for VR controller interaction, such as button flags, controller pose, hit
 * points and the objects picked by the hand collider or the ray, plus helper routines built on
 * that state. CheckParent resolves a collider's owning object into JL. The HandEnterObj,
 * HandStayObj and HandExitObj handlers use it to keep ObjInHandforTrigger current and to stamp
 * fTimeTriggleExit. CtrOBJ moves or turns UseObj from touchpad input, so UseObj, HitPos and
 * VRcontroller_pos must be set before it runs. Angle and Plane_Line_Point are pure geometry
 * helpers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Valve.VR;
using UnityEngine.Events;

public partial class ShowLine : MonoBehaviour
{
    public static int ProModel;
    public static int HandState;
    public static int MoveState;
    public static int QJXState;
    public static bool isFirstMove = true;

    public static bool isTriggerPressed = false;
    public static bool isAxisPressed = false;
    public static bool isAxisTouch = false;
    public static bool isApplication = false;

    public static bool TriggerPressedThisFrame;
    public static bool TriggerReleasedThisFrame;
    public static bool AxisPressedThisFrame;
    public static bool AxisReleasedThisFrame;

    public static bool Btn2Pressed = false;
    public static bool Btn2PressThisFrame;
    public static bool Btn2ReleaseThisFrame;

    public static bool Btn3Pressed = false;
    public static bool Btn3PressThisFrame;
    public static bool Btn3ReleaseThisFrame;

    public static GameObject NormalTr;
    public static GameObject ObjInHandforTrigger;
    public static GameObject ObjInHandforRay;

    public static GameObject ShotObj;
    public static GameObject lastUseObj;
    public static GameObject UseObj;
    public static GameObject ObjInSelecting;
    

    public static GameObject HandRay;
    public static GameObject HitPos;
    public static GameObject HitParnet;
    public static int ChildIndex;
    public static int TriggerByVR;
    public static int SoftState;//物体软硬属性

    public static GameObject VRKeyBoard;
    public static Transform			KeyBoard;//键盘
    public static Vector3 VRcontroller_pos, VRcontroller_dir, VRcontroller_Lastpos, UIHit_Pos;
    public static Vector3 RayCastPoint, oldPositionUsedByMove, Drop_point, Move_Dir, viewpos;
    public static Transform HandPos;
    public static string Keyword;
    public static Quaternion VRcontroller_rot;//手柄的旋转
    public static GameObject VRcontroller_obj;//手柄的GameObject
    /// <summary>
    /// Runs once, in the static initializer, when the class is first touched.
    /// </summary>
    public static string VRcontroller_name = StringDecryptor.Decrypt(1978);

    public static GameObject Obj_trigger;
    public static GameObject Obj_trackpad;
    public static GameObject Obj_button;
    public static GameObject VR_Head;

    public static Vector2 TouchPos;
    public static int TouchInt;
    public static float Touch_angel;//触摸板触摸时候的角度
    public static float Touch_dif_angel;//初始的角度与现在的角度差
    public static int Sliding_Dir;
    public static int Move_State;
    public static float Move_Angle;

    /// <summary>
    /// Updated to Time.time by all three hand handlers when the collider passes their layer and
    /// name filters.
    /// </summary>
    public static float fTimeTriggleExit;
    public static GameObject TriggerObjStay;
    public static bool UsedByRay = false;
    public static bool UsedByTrigger = false;


    public static bool IsResUse;
    public static bool IsTriggerStay;
    public static bool IsTriggerEnter;
    public static bool IsTriggerExit;

    public static int ViewScale = 1;
    public static bool IsVRUI;
    public static bool IsCreating;
    public static GameObject isCreatingObj;
    public static GameObject UIHit_Sign;
    public static GameObject UIHitObj;
    public static bool Droping;


    /// <summary>
    /// Result slot for CheckParent, and rewritten at every level of its recursion.
    /// </summary>
    public static GameObject JL;//父物体


    /// <summary>
    /// Returns the nearest self-or-ancestor tagged Decrypt(652). If there is none, it returns the
    /// topmost root when that root is tagged Decrypt(1908), and null otherwise. Tags on in-between
    /// objects are ignored.
    /// </summary>
    public static GameObject CheckParent(Transform obj)
    {
		if (obj.tag == StringDecryptor.Decrypt(652))
		{
			JL = obj.gameObject;
			return JL;
		}
		if ((obj.parent != null))
		{
			JL = obj.gameObject.transform.parent.gameObject;
			// The returned JL is whatever the innermost call stored. For example, an untagged
			// child under a Decrypt(652)-tagged parent yields the parent.
			CheckParent(obj.gameObject.transform.parent);
			return JL;
		}
		// Reached only at the root, when no Decrypt(652) tag was found on the way up.
		if (obj.tag == StringDecryptor.Decrypt(1908))
		{
			JL = obj.gameObject;
		}
		else
		{
			JL = null;
		}
		return JL;
	} 


    /// <summary>
    /// Descends only through children tagged Decrypt(1908). An untagged child stops the walk, even
    /// if objects below it carry the tag.
    /// </summary>
    public static void CheckChild(GameObject obj, string layer)
    {
		if (obj.tag == StringDecryptor.Decrypt(1908)) { obj.layer = LayerMask.NameToLayer(layer); }
		foreach (Transform child in obj.transform)
		{
			if (child.gameObject.tag == StringDecryptor.Decrypt(1908))
			{
				child.gameObject.layer = LayerMask.NameToLayer(layer);
				CheckChild(child.gameObject, layer);
			}
		}
	}

 
    /// <summary>
    /// Gives the counterclockwise angle from a to b in the range 0 to 360. For a=(1,0) and b=(0,1),
    /// cross.z is 1 and the result is 90. For b=(0,-1), cross.z is -1 and the result is 270. Equal
    /// directions have cross.z of 0 and come out as 360.
    /// </summary>
    public static float Angle(Vector2 a, Vector2 b)
    {
		float angle;
		Vector3 cross;

		 angle = Vector2.Angle(a, b);
		 cross = Vector3.Cross(a, b);


		if (cross.z > 0)
		{
			return angle;
		}
		else
		{
			if(0f == (360f - angle)) {return 0f;}
			else return 360f - angle;
		}
	}


    /// <summary>
    /// Touch codes 1 and 2 push UseObj toward or away from the controller-to-HitPos direction at
    /// twice that offset per second. For example, a 1 m offset at deltaTime 0.02 moves it 0.04 m.
    /// Codes 3 and 4 turn it 2 degrees per call about world up, with no deltaTime scaling.
    /// </summary>
    public static void CtrOBJ()
    {
		if (isAxisTouch)
		{
			if (TouchInt == 1) { UseObj.transform.position += (HitPos.transform.position - VRcontroller_pos) * Time.deltaTime * 2f; }
			else if (TouchInt == 2) { UseObj.transform.position += (VRcontroller_pos - HitPos.transform.position) * Time.deltaTime * 2f; }
			else if (TouchInt == 3) { UseObj.transform.RotateAround(UseObj.transform.position, Vector3.up, 2f); }
			else if (TouchInt == 4) { UseObj.transform.RotateAround(UseObj.transform.position, Vector3.up, -2f); }
		}
		else
		{
			if (Move_State == 2) { UseObj.transform.position += (HitPos.transform.position - VRcontroller_pos) * Time.deltaTime * 5f; }
			else if (Move_State == 1) { UseObj.transform.position += (VRcontroller_pos - HitPos.transform.position) * Time.deltaTime * 5f; }
			// Clearing Move_State makes each move request act on one call only.
			Move_State = 0;
		}
	}

 
    

    /// <summary>
    /// Intersects a line with a plane, where planeVector is the normal. rate is ((planePoint -
    /// linePoint)·n)/(d·n). For normal (0,1,0) through the origin, with line point (0,2,0) and
    /// direction (0,-1,0), rate is 2 and the result is (0,0,0).
    /// </summary>
    public static Vector3 Plane_Line_Point(Vector3 planeVector, Vector3 planePoint, Vector3 lineVector, Vector3 linePoint)
    {
		float[] k = new float[3];
		float Ax = planeVector.x;
		float Ay = planeVector.y;
		float Az = planeVector.z;

		float spx = planePoint.x;
		float spy = planePoint.y;
		float spz = planePoint.z;

		float Dx = lineVector.x;
		float Dy = lineVector.y;
		float Dz = lineVector.z;

		float Px = linePoint.x;
		float Py = linePoint.y;
		float Pz = linePoint.z;

		float doat = Dx * Ax + Dy * Ay + Dz * Az;
		// A line parallel to the plane returns a NaN vector instead of dividing by zero.
		if(0 == doat)
		{
			k = null;
			return new Vector3(float.NaN, float.NaN, float.NaN);
		}
		float rate = ((spx - Px) * Ax + (spy - Py) * Ay + (spz - Pz) * Az) / doat;
		k[0] = Px + Dx * rate;
		k[1] = Py + Dy * rate;
		k[2] = Pz + Dz * rate;

		return (new Vector3(k[0], k[1], k[2]));
	}




    /// <summary>
    /// Tagged colliders store their resolved root in both ObjInHandforTrigger and TriggerObjStay,
    /// so HandStayObj can restore it later.
    /// </summary>
    public static void HandEnterObj(Collider other)
    {
		if (other.tag == StringDecryptor.Decrypt(1908) || other.tag == StringDecryptor.Decrypt(652))
		{
			ObjInHandforTrigger = CheckParent(other.gameObject.transform);
			TriggerObjStay = ObjInHandforTrigger;
		}

		// Tag handling runs before these layer returns, so a tagged collider on a filtered layer
		// still changes the held object. It only skips the timestamp.
		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(512)))
		{
			return;
		}
		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(544)))
		{
			return;
		}
		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(1924)))
		{
			return;
		}
		if (other.gameObject.name != StringDecryptor.Decrypt(1954))
		{
			fTimeTriggleExit = Time.time;
		}
	}
    public static void HandStayObj(Collider other)
    {
		if (other.tag == StringDecryptor.Decrypt(1908) || other.tag == StringDecryptor.Decrypt(652))
		{
			// Restores the last root saved by HandEnterObj without recomputing it. This undoes a
			// clear made by HandExitObj while any tagged collider is still in contact.
			ObjInHandforTrigger = TriggerObjStay;
		}

		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(512)))
		{
			return;
		}
		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(544)))
		{
			return;
		}
		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(1924)))
		{
			return;
		}
		if (other.gameObject.name != StringDecryptor.Decrypt(1954))
		{
			fTimeTriggleExit = Time.time;
		}
	}
    public static void HandExitObj(Collider other)
    {
		if (other.tag == StringDecryptor.Decrypt(1908) || other.tag == StringDecryptor.Decrypt(652))
		{
			// Clears on leaving any tagged collider, even if another tagged one still touches,
			// until the next stay event restores it.
			ObjInHandforTrigger = null;
		}

		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(512)))
		{
			return;
		}
		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(544)))
		{
			return;
		}
		if (other.gameObject.layer == LayerMask.NameToLayer(StringDecryptor.Decrypt(1924)))
		{
			return;
		}
		if (other.gameObject.name != StringDecryptor.Decrypt(1954))
		{
			fTimeTriggleExit = Time.time;
		}
	}
}
