using UnityEngine;

public class DotControl : MonoBehaviour {
    public Transform Move;
    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if (transform.position.y > Move.position.y)
        {
            transform.position = new Vector3(transform.position.x, Move.position.y - 0.005f, transform.position.z);
        }
        else if (Mathf.Abs(transform.position.x - Move.position.x) > 0.02f)
        {
            // Subtracting Vector3.down puts the dot 0.005 above Move, for example at y 1.005 when
            // Move is at 1.000.
            transform.position = Move.position - Vector3.down * 0.005f;
        }
    }
}
