/*
 * Holds the piece occupying a start slot; tanjiuerlipinghendetiaojian_gm sets and clears it.
 */
using UnityEngine;

public class tanjiuerlipinghendetiaojian_gz : MonoBehaviour
{
    public Transform linkobj;
}
