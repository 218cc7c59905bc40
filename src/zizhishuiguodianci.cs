/*
 * Start replaces both material fields with new copies of the materials on gmeTongPian's and
 * gmeTiePian's MeshRenderers, overwriting anything assigned in the Inspector. Update is empty.
 */
using UnityEngine;

public class zizhishuiguodianci : MonoBehaviour
{

    public GameObject gmeTongPian;
    public GameObject gmeTiePian;

    public Material materialTong;
    public Material materialTie;
    public TextMesh textMashTong;
    public TextMesh textMashTie;
    void Start()
    {
        materialTong = new Material(gmeTongPian.GetComponent<MeshRenderer>().material);
        materialTie = new Material(gmeTiePian.GetComponent<MeshRenderer>().material);
    }
    void Update()
    {

    }
}
