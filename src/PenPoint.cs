/*
 * Empty MonoBehaviour; adding it gives an object no behaviour.
 */
using UnityEngine;

public class PenPoint : MonoBehaviour
{

}
