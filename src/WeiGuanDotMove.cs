using UnityEngine;

public class WeiGuanDotMove : MonoBehaviour
{
    /// <summary>
    /// 定时打火
    /// </summary>
    private float time;

    /// <summary>
    /// 打火力度
    /// </summary>
    public float Speed;

    /// <summary>
    /// x方向速度比列
    /// </summary>
    public float xSpeedScale;

    /// <summary>
    /// y方向速度比列
    /// </summary>
    public float ySpeedScale;

    /// <summary>
    /// z方向速度比列
    /// </summary>
    public float zSpeedScale;


    // Start is called before the first frame update
    void Start()
    {
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time = time + Time.deltaTime;

        // Every 0.25 s each grandchild gets a new random velocity. Each axis is in [-Speed, Speed]
        // times its scale, e.g. Speed 2 with xSpeedScale 0.5 gives x in [-1, 1].
        if (time > 0.25f)
        {
            for (int iChild = 0; iChild < base.transform.childCount; iChild++)
            {
                for (int iGrandChild = 0; iGrandChild < base.transform.GetChild(iChild).childCount; iGrandChild++)
                {
                    base.transform.GetChild(iChild).GetChild(iGrandChild).GetComponent<Rigidbody>().velocity = new Vector3(
                        xSpeedScale * UnityEngine.Random.Range(-Speed, Speed),
                        ySpeedScale * UnityEngine.Random.Range(-Speed, Speed),
                        zSpeedScale * UnityEngine.Random.Range(-Speed, Speed));
                }
            }

            // Reset to 0, so overshoot is dropped.
            time = 0;
        }
    }
}
