/*
 * Only holds an inspector list of GameObjects; its Start and Update are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniNum : MonoBehaviour
{
    //骨架
    public List<GameObject> listNum;

    void Start()
    {
    }

    void Update()
    {
    }
}
