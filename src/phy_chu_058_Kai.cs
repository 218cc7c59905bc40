/*
 * Acts as a switch for the static Iskai that other scripts read and set. Each frame the object is
 * turned to match Iskai, and its 3D text shows one of the two labels published by
 * dianciboshizhenyangchuanbode. A click on it, or a press while a collider tagged shouji is inside
 * its trigger, flips Iskai, judged from the current rotation.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using System.Runtime.CompilerServices;
using System;
using UnityEngine.UI;
using UnityEngine.Networking;

public class phy_chu_058_Kai : MonoBehaviour
{
    public GameObject Text3D;
    public static Boolean Iskai;
    private bool IsTri;
    private bool IsChanged;

    private TextMesh textMesh3D;
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Resets the static flag so each scene load begins with Iskai true.
        Iskai = true;
        textMesh3D = Text3D.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        if (Iskai == true)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 90f));
            textMesh3D.text = dianciboshizhenyangchuanbode.strLanguage3;
        }
        else
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
            textMesh3D.text = dianciboshizhenyangchuanbode.strLanguage4;
        }
        if (IsTri && Lab3D.mouseState == 1)
        {
            if (!IsChanged)
            {
                // Update sets a y angle of 0 only while Iskai is false, so this test flips Iskai.
                if (transform.rotation.eulerAngles.y == 0)
                {
                    Iskai = true;
                }
                else
                {
                    Iskai = false;
                }
                // Latches the flip so a press held at mouseState 1 flips Iskai only once; the
                // latch clears when mouseState returns to 0.
                IsChanged = true;
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            IsChanged = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnMouseDown()
    {
        if (transform.rotation.eulerAngles.y == 0)
        {
            Iskai = true;
        }
        else
        {
            Iskai = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnTriggerStay(Collider other)
    {

        if (other.tag == ("shouji"))
        {
            IsTri = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnTriggerExit(Collider other)
    {

        if (other.tag == ("shouji"))
        {
            IsTri = false;
        }
    }
}
