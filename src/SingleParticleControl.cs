/*
 * Copies the mesh of the scene object named "_CanvasWeChat_S" onto this object once, then on every
 * frame pins each live particle to the matching vertex of that mesh.
 */
using UnityEngine;

public class SingleParticleControl : MonoBehaviour {
    // Use this for initialization

    public ParticleSystem.Particle[] parry;
    public ParticleSystem pars;

    Vector3[] vertices = null;


    void Start()
    {
        Mesh mesh = this.GetComponent<MeshFilter>().mesh;

        vertices = GameObject.Find("_CanvasWeChat_S").GetComponent<MeshFilter>().mesh.vertices;
        int[] triangles = GameObject.Find("_CanvasWeChat_S").GetComponent<MeshFilter>().mesh.triangles;

        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.RecalculateNormals();
    }

    void Update()
    {
        parry = new ParticleSystem.Particle[pars.maxParticles];
        int pnum = pars.GetParticles(parry);
        for(int i=0;i<pnum;i++)
        {
            // Particle i takes vertex i pushed 10% outward from the mesh origin.
            parry[i].position = vertices[i] * 1.1f;
        }
        pars.SetParticles(parry, parry.Length);
    }
}
