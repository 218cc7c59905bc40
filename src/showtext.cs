/*
 * Each frame, it moves two screen-space labels to the screen positions of two world points, offset
 * 100 pixels to the left and to the right respectively.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class showtext : MonoBehaviour
{
    public Transform positionReShui;
    public Transform positionLengShui;
    public Transform textReShui;
    public Transform textLengShui;


    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        textReShui.position = Camera.main.WorldToScreenPoint(positionReShui.position) + new Vector3(-100, 0, 0);
        textLengShui.position = Camera.main.WorldToScreenPoint(positionLengShui.position) + new Vector3(100, 0, 0);
    }
}
