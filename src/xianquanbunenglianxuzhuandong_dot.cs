/*
 * Each frame, moves curydot to this object's world position so that it follows this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class xianquanbunenglianxuzhuandong_dot : MonoBehaviour
{
    public Transform curydot;

    void Update()
    {
        this.curydot.position = this.transform.position;
    }
}
