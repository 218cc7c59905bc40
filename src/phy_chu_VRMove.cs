/*
 * Keeps a set of objects and their attached control points in step with a camera mode flag. Start
 * records each object's starting world position and rotation. While CameraMain_S.IsChange is set,
 * the objects are marked unselectable. A mouse state of 1 arms a return, and once the mouse state
 * changes the objects ease back to their stored pose. When the flag clears, they snap back and
 * become selectable again.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class phy_chu_VRMove : MonoBehaviour
{
	/// <summary>
	/// 需要移动的物体
	/// </summary>
	[Header("需要移动的所有器件")]
	public MoveObjects[] moveObjs;

	//存储所有物体的原始旋转的位置
	public List<Quaternion> resetRotList;
	/// <summary>
	/// Parallel to moveObjs by index and filled only in Start, so Update depends on Start having
	/// run first.
	/// </summary>
	public List<Vector3> resetPosList;

	/// <summary>
	/// Set when the mouse state is 1 and any object is on layer 8. Cleared after the eased return
	/// finishes or when the camera mode ends.
	/// </summary>
	public bool isSelectLookMove;

	//移动速度
	private float moveSpeed = 4f;

    #region life function

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
	{
		resetRotList = new List<Quaternion>();
		resetPosList = new List<Vector3>();
		for (int i = 0; i < moveObjs.Length; i++)
		{
			resetPosList.Add(moveObjs[i].moveTra.position);
			resetRotList.Add(moveObjs[i].moveTra.rotation);
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        if (CameraMain_S.IsChange)
        {
            // The first object's tag serves as the state marker, so the retag and the player
            // refresh run once per mode switch rather than every frame.
            if (moveObjs[0].moveTra.tag == "phy_ch_Select")
            {
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    moveObjs[i].moveTra.tag = "phy_ch_noSelect";
                }
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    moveObjs[i].moveTra.position = Vector3.Lerp(moveObjs[i].moveTra.position, resetPosList[i], moveSpeed * Time.deltaTime);
                    moveObjs[i].moveTra.rotation = Quaternion.Lerp(moveObjs[i].moveTra.rotation, resetRotList[i], moveSpeed * Time.deltaTime);
                }

                // Breaks at the first object still farther than 0.001 from its stored position.
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    Vector3 vector = moveObjs[i].moveTra.position - resetPosList[i];
                    if (vector.magnitude > 0.001f)
                    {
                        break;
                    }
                    // Reaching the last index without breaking means every object is within 0.001,
                    // so all are snapped exactly and the flag is cleared.
                    if (i == moveObjs.Length - 1)
                    {
                        for (int j = 0; j < moveObjs.Length; j++)
                        {
                            moveObjs[j].moveTra.position = resetPosList[j];
                            moveObjs[j].moveTra.rotation = resetRotList[j];
                            for (int k = 0; k < moveObjs[j].moveCp.Length; k++)
                            {
                                moveObjs[j].moveCp[k].position = moveObjs[j].moveFollow[k].position;
                            }
                            isSelectLookMove = false;
                        }
                    }
                }
            }

            if (Lab3D.mouseState == 1)
            {
                for (int i = 0; i < moveObjs.Length; i++)
                {
                    if (moveObjs[i].moveTra.gameObject.layer == 8)
                    {
                        isSelectLookMove = true;
                        break;
                    }
                }
            }

            // Each control point copies the position of the moveFollow entry at the same index, so
            // moveFollow needs at least as many entries as moveCp.
            for (int i = 0; i < moveObjs.Length; i++)
            {
                for (int j = 0; j < moveObjs[i].moveCp.Length; j++)
                {
                    moveObjs[i].moveCp[j].position = moveObjs[i].moveFollow[j].position;
                }
            }
        }
        else if (moveObjs[0].moveTra.tag == "phy_ch_noSelect")
        {
            // Runs only when the camera mode has just ended, which restores tags and pose
            // instantly, with no easing.
            for (int i = 0; i < moveObjs.Length; i++)
            {
                moveObjs[i].moveTra.tag = "phy_ch_Select";
                moveObjs[i].moveTra.position = resetPosList[i];
                moveObjs[i].moveTra.rotation = resetRotList[i];
                for (int j = 0; j < moveObjs[i].moveCp.Length; j++)
                {
                    moveObjs[i].moveCp[j].position = moveObjs[i].moveFollow[j].position;
                }
                isSelectLookMove = false;
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

	#endregion

    #region Classes && Structs

    /// <summary>
    /// The moveCp and moveFollow arrays are paired by index.
    /// </summary>
    [System.Serializable]
    public class MoveObjects
	{
		/// <summary>
		/// 移动物体的Tra
		/// </summary>
		[Header("需要移动物体的Tra")]
		public Transform moveTra;

		//移动物体的原始旋转
		private Quaternion resetRot;

		/// <summary>
		/// 移动物体的上面的Controlpoint
		/// </summary>
		[Header("需要移动物体上连着的需要移动的Cp")]
		public Transform[] moveCp;

		/// <summary>
		/// controlpoint需要跟随的物体
		/// </summary>
		[Header("需要移动物体上Cp需要跟着动的Tra")]
		public Transform[] moveFollow;
	}

	#endregion
}
