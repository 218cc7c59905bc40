/*
 * On Awake, turns this Canvas into an 800x450 world-space canvas with no event camera. It swaps
 * the GraphicRaycaster for a WorldCanvasRaycast component.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIAutoSize : MonoBehaviour
{
    void Awake()
    {
        //设置Canvas控件
        {
            // The Canvas, RectTransform and GraphicRaycaster must all be on this same object, or
            // these lines throw.
            transform.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            transform.GetComponent<Canvas>().worldCamera = null;
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 450);
            transform.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;

            // Adds WorldCanvasRaycast only if it is missing, so a second copy is never created.
            if (gameObject.GetComponent<WorldCanvasRaycast>() == null)
            {
                gameObject.AddComponent<WorldCanvasRaycast>();
            }
            else
            {
                gameObject.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
        }
    }
}
