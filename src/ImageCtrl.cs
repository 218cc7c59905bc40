/*
 * Lets only one image be selected at a time, using shared slots on DataCtrl112.instance: selecting
 * shows this object's mask and first closes whichever image is recorded there, while closing hides
 * the mask and clears those slots.
 */
using UnityEngine;

public class ImageCtrl : MonoBehaviour {

	bool isSelect = false;//是否选中物品
	public GameObject imageMask;//遮罩
	void Start () {
		
	}

	public void ImageDown()
	{
		if (isSelect)//判断截至目前点击的物品是否已经锁定物品
		{
			return;
		}
		if (DataCtrl112.instance.recordClickImage!=null)//判断卡片视角是否当前有物体被选中
		{
			DataCtrl112.instance.recordClickImage.GetComponent<ImageCtrl>().ImageClose();//将正在查看的物品关掉
		}
		isSelect = true;
		imageMask.SetActive(true);
		// The earlier ImageClose call has already nulled recordClickImage, so isFirstFrameDown is
		// reset on every new selection.
		if (DataCtrl112.instance.recordClickImage==null)//判断当前有无鼠标点击的物品
		{
			DataCtrl112.instance.isFirstFrameDown = false;
		}
		DataCtrl112.instance.recordClickImage=this.gameObject;//更新正在查看的物品
		DataCtrl112.instance.recordImageLate=this.gameObject;
	}

	public void ImageClose()
	{
		isSelect = false;
		imageMask.SetActive(false);
		if (DataCtrl112.instance.recordClickImage!=null)
		{
			DataCtrl112.instance.recordClickImage = null;//重置
		}
		if (DataCtrl112.instance.recordImageLate!=null)
		{
			DataCtrl112.instance.recordImageLate = null;
		}
	}
	
	/// <summary>
	/// Unlike ImageClose, this leaves recordImageLate pointing at this object.
	/// </summary>
	public void ImageClose2()
	{
		isSelect = false;
		imageMask.SetActive(false);
		DataCtrl112.instance.recordClickImage = null;
	}
}
