/*
 * Pressing P computes the angle in degrees between the world positions of v1 and v2, taken as
 * vectors from the origin. b holds the cosine and a the angle.
 */
using UnityEngine;

public class asd : MonoBehaviour
{

    public Transform v1;
    public Transform v2;
    public float a;
    public float b;
    
    private float V1V2;
    private float nor1;
    private float nor2;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
            Test();
    }
    private void Test()
    {
        V1V2 = v1.position.x * v2.position.x + v1.position.y * v2.position.y + v1.position.z * v2.position.z;
        nor1 = Mathf.Sqrt(v1.position.x * v1.position.x + v1.position.y * v1.position.y + v1.position.z * v1.position.z);
        nor2 = Mathf.Sqrt(v2.position.x * v2.position.x + v2.position.y * v2.position.y + v2.position.z * v2.position.z);
        b = V1V2 / (nor1 * nor2);
        // Converts radians to degrees; for example, positions (1,0,0) and (0,1,0) give b = 0 and a
        // = 90.
        a = 57.29578f * Mathf.Acos(b);
    }
}
