using UnityEngine;
using mVjiDBJbRPt2wl7USA;
public class phy_chu_041 : MonoBehaviour
{
    public int i;

    public GameObject target;

    public phy_chu_041()
    {
        UNrqlvEiaD5r6WCLZt.imaUyeAzGScqL();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Counts every trigger entry from any collider and prints the total.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        i++;
        print(i);
    }
}
