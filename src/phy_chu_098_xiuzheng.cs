using UnityEngine;

public class phy_chu_098_xiuzheng : MonoBehaviour
{
    public phy_chu_098_xiuzheng()
    {

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Logs this object's world position every frame.
        print(this.gameObject.transform.position);
    }
}
