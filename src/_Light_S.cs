using UnityEngine;

public class _Light_S : MonoBehaviour
{
    public Light lightLeft, lightRight, lightTop, lightBottom, lightBack;

    // Start is called before the first frame update
    void Start()
    {
        // All four lights used here must be assigned in the Inspector, or Start throws.
        lightLeft.intensity = 0.50f;
        lightRight.gameObject.SetActive(true);

        lightTop.intensity = 0.75f;
        lightBottom.gameObject.SetActive(true);
    }
}
