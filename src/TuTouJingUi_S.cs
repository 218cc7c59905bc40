/*
 * Panel component whose only work is hiding its own GameObject when close is invoked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class TuTouJingUi_S : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
    }
    void Start()
    {
    }
    void Update()
    {
    }
    public void OnClickClose()
    {
        // Deactivating also stops this component's Update calls until something reactivates the
        // object.
        this.gameObject.SetActive(false);
    }
}
