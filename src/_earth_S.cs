/*
 * Drives the Earth–Moon and Sun–Earth orbits each frame. The Moon circles a pivot, and the
 * Earth–Moon group circles another. Each pivot is nudged along its local x by whether its distance
 * grew or shrank since the last frame. The bodies are found by name prefix under SolarSystem in
 * Awake, so Update needs them to exist.
 */
using UnityEngine;

public class _earth_S : MonoBehaviour
{
    public Transform RotZero_Earth;         //***** Please Drag&Drop Object , from Hierarchy to Inspector.
    public GameObject SolarSystem;          //***** Please Drag&Drop Object , from Hierarchy to Inspector.
    public GameObject RotZero_Moon;         //***** Please Drag&Drop Object , from Hierarchy to Inspector.

    private float RotSpeed;     //Sun ** Earth   轉動的速度
    private float MoonSpeed = -30f;    //         ** Moon   負值：與Earth的公轉同向
    /// <summary>
    /// The Max fields hold this frame's distance and the Min fields hold the last frame's. Both
    /// start at 0, so the first frame takes the growing branch.
    /// </summary>
    private float Max_Distance, Min_Distance;           //與Moon的距離(本次)  與Moon的距離(上次)
    private float MaDistance_sun, MiDistance_sun;
    private Camera MoonCam;
    private GameObject Sun, Moon, Earth_Moon;           //Sun、Earth、Moon……不能用太陽系裡的來代表，因為包括同一系統所有星球

    void Awake()
    {
        Earth_Moon = Lab3D.GetChildGameObjectStartsWith(SolarSystem, "Earth");
        Sun = Lab3D.GetChildGameObjectStartsWith(SolarSystem, "Sun");
        Moon = Lab3D.GetChildGameObjectStartsWith(SolarSystem, "Moon");
    }

    void Start()
    {
    }

    void Update()
    {
        //Earth & Moon-----------------------start
        float Moon_Distance = Vector3.Distance(base.gameObject.transform.position, Moon.transform.position);   //先看對月球遠近
        Max_Distance = Moon_Distance;

        // An equal distance counts as growing and moves the pivot +3e-05; a shrinking distance
        // moves it back by the same amount.
        if (Max_Distance >= Min_Distance)       //此時判斷誰大誰小(動態)
        {
            Min_Distance = Max_Distance;
            RotZero_Moon.transform.Translate(3e-05f, 0, 0);
        }
        else
        {
            Min_Distance = Max_Distance;
            RotZero_Moon.transform.Translate(-3e-05f, 0, 0);
        }
        // At 0.02 s per frame, MoonSpeed -30 turns the Moon -0.6 degrees.
        Moon.transform.RotateAround(RotZero_Moon.transform.position, transform.up, MoonSpeed * Time.deltaTime);
        //Earth & Moon-----------------------end

        //Sun & Earth-----------------------start
        float Sun_Distance = Vector3.Distance(base.gameObject.transform.position, Sun.transform.position);     //先看對太陽遠近
        MaDistance_sun = Sun_Distance;

        if (MaDistance_sun >= MiDistance_sun)
        {
            MiDistance_sun = MaDistance_sun;
            RotZero_Earth.Translate(3e-05f, 0, 0);
        }
        else
        {
            MiDistance_sun = MaDistance_sun;
            RotZero_Earth.Translate(-3e-05f, 0, 0);
        }

        // Rotate around
        Earth_Moon.transform.RotateAround(RotZero_Earth.position, transform.up, -(RotSpeed + Sun_Distance) * Time.deltaTime);
        //Sun & Earth-----------------------end
    }
}
