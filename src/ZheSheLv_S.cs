/*
 * Stores a float N that ChangeZheSheLv overwrites with its argument.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZheSheLv_S : MonoBehaviour {
    public float N;
    public void ChangeZheSheLv(float n)
    {
        N = n;
    }
}
