/*
 * Holds four public Transform references and defines no behaviour of its own.
 */
using UnityEngine;

public class ganggandepinghentiaojian_gz : MonoBehaviour
{
    public Transform linkobj;
    public Transform parentobj;
    public Transform tft;
    public Transform tfb;
}
