/*
 * Colours the first two child meshes of this object by height, against the threshold read from
 * miduyuwendu.instance.changeColorY. Start caches per-object materials and turns on emission. Each
 * frame Update moves the colour from blue toward red below the threshold and fades alpha above it.
 * initMaterialColor and isStartUp set a starting colour directly and rely on Start having cached
 * the materials.
 */
using UnityEngine;



public class JianTouCtrl060 : MonoBehaviour
{

    public Material selfMaterial0;
    public Material selfMaterial1;
    float Color_r;
    float Color_g;
    float Color_b;
    float Color_a;
    public float speed;
    [SerializeField] float speedAdd;
    [SerializeField] float speedDele;

    bool isFirst;
    bool isInitColor;

    // Use this for initialization
    void Start()
    {
        // Reading .material gives this renderer its own material instance, so colour changes here
        // do not affect other objects that share the asset.
        selfMaterial0 = transform.GetChild(0).GetComponent<MeshRenderer>().material;
        selfMaterial1 = transform.GetChild(1).GetComponent<MeshRenderer>().material;
        // Enabling this keyword lets shaders that gate emission on it use the _EmissionColor
        // written below.
        selfMaterial0.EnableKeyword("_EMISSION");
        selfMaterial1.EnableKeyword("_EMISSION");
        Color_g = 0;
    }

    // Update is called once per frame
    public void Update()
    {

        Vector3 myT = transform.position;
        // Below the threshold speed is positive (speedAdd); above it, negative (speedDele), which
        // fades alpha in the else branch further down.
        if (myT.y <= miduyuwendu.instance.changeColorY)
        {
            speed = speedAdd;
        }
        else
        {
            speed = -speedDele;
        }

        myT = transform.position;
        if (myT.y <= miduyuwendu.instance.changeColorY)
        {
            // Example with speedAdd 5, starting from isStartUp's blue: after one frame red is 5
            // and blue 250; after 51 frames red is 255 and blue 0. Clamping holds both channels in
            // 0..255.
            Color_r += speed;
            Color_r = Mathf.Clamp(Color_r, 0, 255);
            Color_b -= speed;
            Color_b = Mathf.Clamp(Color_b, 0, 255);
            Color_a = 255;
        }
        else
        {
            // Above the threshold the colour is pure red and only alpha changes, dropping by
            // speedDele per frame until it reaches 0.
            Color_r = 255;
            Color_b = 0;
            Color_a += speed;
            Color_a = Mathf.Clamp(Color_a, 0, 255);
        }
        // Channels are kept in 0..255 and divided by 255 for Unity's 0..1 Color range.
        selfMaterial0.SetColor("_Color", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
        selfMaterial1.SetColor("_Color", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
        selfMaterial0.SetColor("_EmissionColor", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
        selfMaterial1.SetColor("_EmissionColor", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
    }

    // 重置本地父物体材质 
    public void initMaterialColor(float Count, float currCount)
    {
        base.gameObject.SetActive(false);

        if (currCount < 18)
        {
            // Example: currCount 10 gives red 140 and blue 115 for the emission colour.
            Color_r = currCount * 14;
            Color_g = 0;
            Color_b = 255 - currCount * 14;
            Color_a = 255;

            selfMaterial0.SetColor("_Color", new Color(currCount * 14 / 255f, currCount * 14 / 255f, 1 - currCount * 14 / 255f, 1));
            selfMaterial1.SetColor("_Color", new Color(currCount * 14 / 255f, currCount * 14 / 255f, 1 - currCount * 14 / 255f, 1));
            selfMaterial0.SetColor("_EmissionColor", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, 1));
            selfMaterial1.SetColor("_EmissionColor", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, 1));

        }
        else
        {
            Color_r = 255;
            Color_g = 0;
            Color_b = 0;
            // Alpha falls linearly from 255 at currCount 18 to 0 at Count. Example: Count 28 and
            // currCount 23 give (1 - 5/10) * 255 = 127.5.
            Color_a = (1 - (currCount - 18) / (Count - 18)) * 255;
            selfMaterial0.SetColor("_Color", new Color(1, 1, 0, Color_a / 255f));
            selfMaterial1.SetColor("_Color", new Color(1, 1, 0, Color_a / 255f));
            selfMaterial0.SetColor("_EmissionColor", new Color(1, 1, 0, Color_a / 255f));
            selfMaterial1.SetColor("_EmissionColor", new Color(1, 1, 0, Color_a / 255f));

        }
        base.gameObject.SetActive(true);
    }



    public void isStartUp()
    {
        base.gameObject.SetActive(false);
        // Resets to opaque blue with speed set to speedAdd, the colour that Update's red shift
        // starts from.
        Color_r = 0;
        Color_g = 0;
        Color_b = 255;
        Color_a = 255;
        speed = speedAdd;
        selfMaterial0.SetColor("_Color", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
        selfMaterial1.SetColor("_Color", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
        selfMaterial0.SetColor("_EmissionColor", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
        selfMaterial1.SetColor("_EmissionColor", new Color(Color_r / 255f, Color_g / 255f, Color_b / 255f, Color_a / 255f));
        base.gameObject.SetActive(true);
    }


}
