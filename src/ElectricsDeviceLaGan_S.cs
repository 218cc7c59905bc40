/*
 * Lets the user turn a lever handle about its local z axis, either by dragging with the mouse or
 * by pointing a VR controller ray at it, and reports each new angle to the ElectricsDevice found
 * in a parent. A press records the handle's current z angle and the offset between it and the
 * pointer's angle, so the handle does not jump when grabbed. While held, the angle is the pointer
 * angle minus that offset, clamped between the first and last AdsorbAngles. On release the angle
 * can snap to one entry of AdsorbAngles. The mouse and VR paths share angleSaved and offset, set
 * Lab3D.isFreeze while the lever is held and restore it from saved on release.
 */
using UnityEngine;
public class ElectricsDeviceLaGan_S : MonoBehaviour
{
	#region 纯数据
	/// <summary>
	/// 将右侧的中心点拖到这个变量上即可
	/// </summary>
	public Transform rot;
	/// <summary>
	/// 用鼠标计算拉杆角度时的参考方向
	/// </summary>
	public Vector3 LaGanVector;
	/// <summary>
	/// true: 在点击之后会根据AdsorbAngles来调整最后的Angle
	/// <para>false: 和真实一样的角度</para>
	/// </summary>
	public bool IsAdsorb;
	/// <summary>
	/// 一定要从小到大排序
	/// </summary>
	public float[] AdsorbAngles;
	/// <summary>
	/// 拉杆
	/// </summary>
	private Transform handle;
	/// <summary>
	/// 手柄模型
	/// </summary>
	public Transform AnJianTou;
	/// <summary>
	/// 父物体上的ElectricsDevice脚本
	/// <para>主要是用于发送信号</para>
	/// </summary>
	private ElectricsDevice device;
	#endregion
	#region VR专用的字段
	/// <summary>
	/// 松开时恢复给isFreeze的值
	/// </summary>
	private bool saved;
	#endregion
	#region 掰动拉杆专属字段
	private Vector3 DownPos;
	/// <summary>
	/// 点击时，鼠标的位置和拉杆的位置的角度差
	/// </summary>
	private float offset;
	/// <summary>
	/// 储存上一次拉杆的角度
	/// </summary>
	private float angleSaved;
	#endregion
	/// <summary>
	/// Both lookups only log when they fail, and the handlers below use handle and device without
	/// checking them.
	/// </summary>
	void Awake()
	{
		device = transform.GetComponentInParent<ElectricsDevice>();
		if (device == null)
		{
			#region Debug.Log
			Debug.Log( transform.parent.name + "的父物体没有ElectricsDevice脚本" + "\n" + "脚本绑定在" + name + "上了" );
			#endregion
		}
		handle = transform.Find( "Handle" );
		if(handle == null)
		{
			#region Debug.Log
			Debug.Log( "没找到Handle子物体，请检查命名是否正确" );
			#endregion
		}
	}
	/// <summary>
	/// The caller passes the name of the touched part, and only "Handle" is acted on. Like the
	/// other mouse handlers, this one does nothing while a modal level is shown or
	/// isMouseCtrlButton is set.
	/// </summary>
	void OnMouseDownHandle(string flag)
	{
		if (Lab3D.iShowModalLevel > 0)
			return;
		if( Lab3D.isMouseCtrlButton == true)
			return;
		switch(flag)
		{
		case "Handle":
			#region 关掉镜头操作
			Lab3D.isFreeze = true;
			#endregion
			#region 记录拉杆居中的角度
			angleSaved = handle.localRotation.eulerAngles.z;
			#endregion
			#region 鼠标操作校准
			// For example, if the handle sits at 30° and the pointer reads 100°, the offset is 70,
			// so a later pointer reading of 110° puts the handle at 40°.
			offset = CalRotateAngle() - angleSaved;
			#endregion
			break;
		default:
			break;
		}
	}
	void OnMouseUpHandle(string flag)
	{
		if (Lab3D.iShowModalLevel > 0)
			return;
		if( Lab3D.isMouseCtrlButton == true)
			return;
		float angle = 0f;
		bool isDone = false;
		switch(flag)
		{
		case "Handle":
			Lab3D.isFreeze = saved;
			// When IsAdsorb is false, this raw angle is used as it is, with no clamping on
			// release.
			angle = CalRotateAngle() - offset;
			#region 拉杆吸附
			if ( AdsorbAngles != null)
			{
				if(AdsorbAngles.Length > 0)
				{
					if(IsAdsorb == true)
					{
						if (AdsorbAngles.Length == 1)
						{
							isDone = true;
							angle = AdsorbAngles[0];
						}
						else
						{
							// The angle snaps to entry i-1 when it lies below the midpoint of
							// entries i-1 and i. With {0, 45, 90}, an angle of 30 passes the 22.5
							// midpoint, falls below 67.5 and gives 45, while 80 matches no
							// midpoint and takes the last entry, 90.
							for (int i = 1; i < AdsorbAngles.Length; i++)
							{
								if (angle < (AdsorbAngles[i] + AdsorbAngles[i - 1]) / 2)
								{
									isDone = true;
									angle = AdsorbAngles[i - 1];
									break;
								}
							}
							if (isDone == false)
							{
								angle = AdsorbAngles[AdsorbAngles.Length - 1];
								isDone = true;
							}
						}
					}
				}
			}
			#endregion
			// The lever is rotated and the device signalled only when the angle changed, so a
			// click without movement sends nothing.
			if (angleSaved != angle)
			{
				#region 记录拉杆居中的角度
				angleSaved = angle;
				#endregion
				handle.localRotation = Quaternion.Euler(handle.localRotation.eulerAngles.x, handle.localRotation.eulerAngles.y, angle);
				#region 发任务书的信号
				// The value sent is the z component of the rotation quaternion, not the angle in
				// degrees.
				angle = handle.localRotation.z;
				device.TrunLaGan(name, angle);
				#endregion
			}
			break;
		default:
			break;
		}
	}
	void OnMouseDragHandle(string flag)
	{
		if (Lab3D.iShowModalLevel > 0)
			return;
		if( Lab3D.isMouseCtrlButton == true)
			return;
		float angle = 0f;
		switch (flag)
		{
		case "Handle":
			#region 掰动拉杆
			angle = CalRotateAngle() - offset;
			#endregion
			#region 角度限制
			if (AdsorbAngles != null)
			{
				if (AdsorbAngles.Length > 0)
				{
					// The clamp takes the first and last entries as the bounds, which relies on
					// AdsorbAngles being sorted ascending.
					if (angle < AdsorbAngles[0])
						angle = AdsorbAngles[0];
					else if (angle > AdsorbAngles[AdsorbAngles.Length - 1])
						angle = AdsorbAngles[AdsorbAngles.Length - 1];
				}
			}
			#endregion
			if (angleSaved != angle)
			{
				angleSaved = angle;
				#region 掰动拉杆
				handle.localRotation = Quaternion.Euler(handle.localRotation.eulerAngles.x, handle.localRotation.eulerAngles.y, angle);
				#endregion
				#region 发信号
				angle = handle.localRotation.z;
				device.TrunLaGan(name, angle);
				#endregion
			}
			break;
		default:
			break;
		}
	}
	void Update()
	{
		// The VR path runs only when this object is the one hit by the controller ray. TriggerByVR
		// is 0 while the trigger is free and 2 once this lever has taken it.
		if (CameraMain_S.IsVR == false)
			return;
		if (!ShowLine.ShotObj)
			return;
		if (ShowLine.ShotObj != gameObject)
			return;
		if (ShowLine.TriggerByVR != 0 && ShowLine.TriggerByVR != 2)
			return;
		#region 点击开始
		if(ShowLine.TriggerPressedThisFrame == true)
		{
			#region 关掉镜头操作
			Lab3D.isFreeze = true;
			#endregion
			#region 记录拉杆居中的角度
			angleSaved = handle.localRotation.eulerAngles.z;
			#endregion
			#region 射线
			float angle1 = CalRotateAngleforRay();
			#endregion
			if (angle1 > 180)
				return;
			#region 记录射线的结果offset
			offset = angle1 - angleSaved;
			#endregion
			// Claiming the trigger here lets the hold and release branches below act only on a
			// grab that started on this lever.
			ShowLine.TriggerByVR = 2;
		}
		#endregion
		#region 用来掰拉杆
		if(ShowLine.isTriggerPressed == true && ShowLine.TriggerByVR == 2)
		{
			#region 射线
			float angle1 = CalRotateAngleforRay();
			#endregion
			if (angle1 > 180)
				return;
			#region 掰动拉杆
			float angle = angle1 - offset;
			#endregion
			#region 角度限制
			if (AdsorbAngles != null)
			{
				if (AdsorbAngles.Length > 0)
				{
					if (angle < AdsorbAngles[0])
						angle = AdsorbAngles[0];
					else if (angle > AdsorbAngles[AdsorbAngles.Length - 1])
						angle = AdsorbAngles[AdsorbAngles.Length - 1];
				}
			}
			#endregion
			if (angleSaved != angle)
			{
				angleSaved = angle;
				#region 掰动拉杆
				handle.localRotation = Quaternion.Euler(handle.localRotation.eulerAngles.x, handle.localRotation.eulerAngles.y, angle);
				#endregion
				#region 发信号
				angle = handle.localRotation.z;
				device.TrunLaGan(name, angle);
				#endregion
			}
		}
		#endregion
		#region 点击结束
		if(ShowLine.TriggerReleasedThisFrame == true && ShowLine.TriggerByVR == 2)
		{
			Lab3D.isFreeze = saved;
			// The trigger is freed before the ray angle is checked, so an early return below still
			// ends the grab.
			ShowLine.TriggerByVR = 0;
			#region 射线
			float angle1 = CalRotateAngleforRay();
			#endregion
			if (angle1 > 180)
				return;
			float angle = angle1 - offset;
			#region 吸附值的默认值
			bool isDone = false;
			#endregion
			#region 最后算出angle的值
			if (AdsorbAngles != null)
			{
				if (AdsorbAngles.Length > 0)
				{
					if (IsAdsorb == true)
					{
						if (AdsorbAngles.Length == 1)
						{
							isDone = true;
							angle = AdsorbAngles[0];
						}
						else
						{
							for (int i = 1; i < AdsorbAngles.Length; i++)
							{
								if (angle < (AdsorbAngles[i] + AdsorbAngles[i - 1]) / 2)
								{
									isDone = true;
									angle = AdsorbAngles[i - 1];
									break;
								}
							}
							if (isDone == false)
							{
								angle = AdsorbAngles[AdsorbAngles.Length - 1];
								isDone = true;
							}
						}
					}
				}
			}
			#endregion
			if (angleSaved != angle)
			{
				#region 记录拉杆居中的角度
				angleSaved = angle;
				#endregion
				#region 掰动拉杆
				handle.localRotation = Quaternion.Euler(handle.localRotation.eulerAngles.x, handle.localRotation.eulerAngles.y, angle);
				#endregion
				#region 发任务书的信号
				angle = handle.localRotation.z;
				device.TrunLaGan(name, angle);
				#endregion
			}
		}
		#endregion
	}
	#region 计算角度
	private float CalRotateAngle()
	{
		// The pointer is unprojected at AnJianTou's depth from the camera, then flattened onto
		// this object's local xy plane.
		Vector3 center = Camera.main.transform.InverseTransformPoint(AnJianTou.transform.position);
		Vector3 ptOnOriginPlane = Camera.main.ScreenToWorldPoint(
			new Vector3(Input.mousePosition.x, Input.mousePosition.y, center.z)
		);
		Vector3 ptOnOriginPlaneLocal = transform.InverseTransformPoint(ptOnOriginPlane);
		ptOnOriginPlaneLocal = new Vector3(ptOnOriginPlaneLocal.x, ptOnOriginPlaneLocal.y, 0);
		// The sign of the cross product picks the side, giving a counterclockwise angle from 0 to
		// 360. With LaGanVector (1,0,0), the point (0,1,0) gives 90 and (0,-1,0) gives 270.
		if (Vector3.Cross(LaGanVector, ptOnOriginPlaneLocal).z > 0)
			return Vector3.Angle(LaGanVector, ptOnOriginPlaneLocal);
		else
			return 360f - Vector3.Angle(LaGanVector, ptOnOriginPlaneLocal);
	}
	private float CalRotateAngleforRay()
	{
		// The controller ray is intersected with a plane whose normal is world z and which passes
		// through this object's position. The angle is then measured in world axes from rot, not
		// in local axes as the mouse path does.
		Vector3 ptOnOriginPlane = RunElectrics_S.CalPlaneLineIntersectPoint(new Vector3(0, 0, 1), transform.position, ShowLine.VRcontroller_dir, ShowLine.VRcontroller_pos);
		if (Vector3.Cross(new Vector3(1, 0, 0), ptOnOriginPlane - rot.position).z >= 0)
			return Vector3.Angle(new Vector3(1, 0, 0), ptOnOriginPlane - rot.position);
		float p = Vector3.Angle(new Vector3(1, 0, 0), ptOnOriginPlane - rot.position);
		// Points below rot are clamped to an end of the 0–180 range: within 90° of +x they give 0,
		// otherwise 180.
		if (p <= 90)
			return 0;
		return 180;
	}
	#endregion
}
