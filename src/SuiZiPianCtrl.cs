/*
 * Snaps this piece onto the object named shape_cube when the controller found on mainscripts has
 * isDo set and the piece is within its Dis range. On capture, Update parents the piece to the
 * cube, adds it to the controller's papers list and picks a random nearby target, then eases
 * toward it each frame; ResetState restores the saved start pose.
 */
using UnityEngine;

public partial class SuiZiPianCtrl : MonoBehaviour 
{
    

    public muochaqidian mainScripts;
    public GameObject gmeBoliBang;
    GameObject gmeZX;
    bool isMove;
    Vector3 startPos, startAngle, targetPos, targetAngle;
    void Start()
    {
        mainScripts = GameObject.Find("mainscripts").GetComponent<muochaqidian>();
        gmeBoliBang = GameObject.Find("mainscripts");
        startPos = transform.position;
        startAngle = transform.localEulerAngles;
        gmeZX =  GameObject.Find("shape_cube");
    }

    // Update is called once per frame
    void Update()
    {
        if (mainScripts.isDo)
        {
            if(!isMove)
            {
                if (Vector3.Distance (transform.position, gmeZX.transform.position) <= mainScripts.Dis)
                {
                    // Set first so the capture block runs only once until ResetState clears it.
                    isMove = true;
                    transform.SetParent(gmeZX.transform);  
                    int a = Random.Range(0, 10);

                    targetPos = new Vector3(Random.Range(gmeZX.transform.localPosition.x - 0.002f, gmeZX.transform.localPosition.x + 0.002f), Random.Range(gmeZX.transform.localPosition.y - 0.006f, gmeZX.transform.localPosition.y - 0.004f), Random.Range(gmeZX.transform.localPosition.z - 0.02f, gmeZX.transform.localPosition.z + 0.02f));

                    // Dis is shared, so each capture narrows the range for the next piece: 0.05
                    // becomes 0.049.
                    mainScripts.Dis -= 0.001f;

                    targetAngle = transform.localEulerAngles += new Vector3(Random.Range(0,170),0,0);

                    mainScripts.papers.Add (gameObject);

                    // Yaw grows with the list size, so the third captured piece gets 30 degrees.
                    transform.rotation=Quaternion.Euler(Random.Range(0,270), mainScripts.papers.Count*10, Random.Range(0, 270));
                }
            }

            if(isMove)
            {
                // Each frame closes a fixed fraction of the gap, about a sixth at 60 fps, so the
                // piece approaches the target without landing on it exactly.
                transform.localPosition = Vector3.Lerp (transform.localPosition, targetPos, 10 * Time.deltaTime);
            }
        }
    }
    public void ResetState()
    {
        isMove = false;
        // Detach before restoring so startPos is applied in world space.
        if(transform.parent != null)
        transform.SetParent(null);
        transform.position = startPos;
        transform.localEulerAngles = startAngle;
        if (gameObject.GetComponent<VR_Hight>() != null)
            GetComponent<VR_Hight>().CloseHight();
    }
}
