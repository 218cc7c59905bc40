using UnityEngine;
using UnityEngine.UI;

public class ImageWireRect_S : MonoBehaviour
{

    public _PanelDianLuTuGrid_S script;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnImageWireRectDown()
    {
        // This only raises isWireCreating, nothing here clears it, and script is used without a
        // null check.
        script.isWireCreating = true;
    }
}
