/*
 * Gives a Rigidbody a jittering drift by replacing its velocity with a fresh random vector about
 * every quarter second of accumulated frame time. InitSpeed sets the range and the per-axis
 * scales. Start caches the Rigidbody and shows the mesh when a flag on a shared instance is set.
 */
using UnityEngine;

public class SphereDotMove075 : MonoBehaviour
{
    private float time;
    private Rigidbody selfRigid;
    private float xSpeedScale;
    private float ySpeedScale;
    private float zSpeedScale;

    private float Speed;
    private bool limit;
    // Start is called before the first frame update
    void Start()
    {
        time = 0;
        selfRigid = GetComponent<Rigidbody>();
        if (yingxiangkuosankuaimandeyingsu.instance.IsShowMini)
        {
            GetComponent<MeshRenderer>().enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        limit = !limit;
        if (!limit)
        {
            limit = true;
        }
        time += Time.deltaTime;
        if (time > 0.25f)
        {
            // Each axis draws from [-Speed, Speed] and is multiplied by its scale. For example,
            // Speed 2 and scale 0.5 give components in [-1, 1]. If InitSpeed was never called, all
            // values are 0 and the body stops.
            selfRigid.velocity = new Vector3(xSpeedScale * Random.Range(-Speed, Speed), ySpeedScale * Random.Range(-Speed, Speed), zSpeedScale * Random.Range(-Speed, Speed));
            time = 0;
        }
    }

    public void InitSpeed(float moveSpeed, float speedScale)
    {
        Speed = moveSpeed;
        xSpeedScale = speedScale;
        ySpeedScale = speedScale;
        zSpeedScale = speedScale;
    }
}
