/*
 * Resets a burning demonstration and restarts it. buttonclick first calls ResetState, which clears
 * every hc item's ran flag. It then calls h.dianhuo only if no item still reports ran. Again
 * reloads the whole scene instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class yonghuocaimonilianshifanyin : MonoBehaviour
{
    public huocairanshaotexiao h;
    public Color c;
    public GameObject hcobj;
    public Transform[] hc;
    public Transform[] bang;
    public GameObject[] tex;
    void Start()
    {
    }
    public void buttonclick()
    {
        ResetState();
        bool hhh = false;
        foreach (Transform tf in hc)
        {
            hhh = tf.GetComponent<huocairanshaotexiao>().ran;
            if (hhh)
            {
                break;
            }
        }
        if (!hhh)
        {
            h.dianhuo();
        }
    }
    public void ResetState()
    {
        // Puts hcobj back at a fixed world position.
        hcobj.transform.position = new Vector3(-0.176f, 0.073f, 0f);
        foreach (Transform t in hc)
        {
            t.GetComponent<UnityEngine.Renderer>().material.color = c;
            t.GetComponent<huocairanshaotexiao>().ran = false;
            // Stops any iTween animation still running on the item, so it cannot keep changing it
            // after the reset.
            iTween.Stop(t.gameObject);
        }
        foreach (Transform tfs in bang)
        {
            MeshRenderer mesh = tfs.GetComponent<MeshRenderer>();
            // Sets a material float on every bang mesh back to -0.5.
            mesh.material.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27076), -0.5f);
        }
        foreach (GameObject te in tex)
        {
            te.SetActive(false);
        }
    }
    public void Again()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
