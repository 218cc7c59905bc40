/*
 * Shows a vector as a 3D arrow head with a shaft line. SetLength puts the head at the tip and
 * stretches the shaft over the rest of the length. SetColor tints the shape renderers and the
 * optional quads, caching their renderers on first use. OnDestroy frees the materials of whichever
 * renderers were cached.
 */
using UnityEngine;

public class _NewtonVector_S : MonoBehaviour
{
    public GameObject gmeArrow;//3Dモデルの矢印
    public GameObject gmeLine;//3Dモデルの直線
    public GameObject gmeShapeArrow;//矢印のダミー
    public GameObject gmeShapeLine;//直線のダミー
    public GameObject gmeQuad1;
    public GameObject gmeQuad2;

    //each Color of Objects
    public MeshRenderer mrShapeArrow = null;
    public MeshRenderer mrShapeLine = null;
    public MeshRenderer mrQuad1 = null;
    public MeshRenderer mrQuad2 = null;


    //Set Length of Vector by "Set fLength" Button
    //ベクトルの長さを変更して矢印の長さを変更する
    public void SetLength(float fLength)
    {
        // A zero length hides the arrow head; any other length shows it.
        if (fLength == 0)
        {
            gmeArrow.SetActive(false);
        }
        else if (fLength > 0)
        {
            gmeArrow.SetActive(true);
        }
        else
        {
            gmeArrow.SetActive(true);
        }


        float fLineLength = 0f;
        if (fLength > 0)
        {
            // The shaft is shortened toward zero by 0.2759 to leave room for the head: length 2
            // gives 1.7241, and length -1 gives -0.7241.
            fLineLength = fLength - 0.2759f;
        }
        else if (fLength < 0)
        {
            fLineLength = fLength + 0.2759f;
        }
        else if (fLength == 0)
        {
            // A zero vector hides the shaft and returns before the head is moved.
            fLineLength = 0f;
            gmeLine.SetActive(false);
            return;
        }
        if (gmeShapeArrow.GetComponent<MeshRenderer>().enabled == true)
        {
            // The head moves to the tip only while the arrow's shape renderer is enabled, and a
            // yaw of plus or minus 90 degrees turns it to match the sign of the length.
            gmeArrow.transform.localPosition = new Vector3(0f, 0f, fLength);
            if (fLength > 0)
            {
                gmeArrow.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            }
            else if (fLength < 0)
            {
                gmeArrow.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
            }
        }
        else
        {
            // With the shape renderer off, the shaft length is 0, so the product below is 0: the
            // line keeps its old scale and is shown.
            fLineLength = 0f;
            gmeLine.SetActive(true);
        }
        if (fLineLength * fLength > 0f)
        {
            // The signed shaft length goes into the x scale, so a negative vector mirrors the
            // line, while y and z stay at 1.6.
            gmeLine.transform.localScale = new Vector3(fLineLength, 1.6f, 1.6f);
        }
        // A shaft length whose sign differs from the vector's hides the line. That covers
        // lengths between -0.2759 and 0.2759.
        if (fLineLength * fLength < 0f)
        {
            gmeLine.SetActive(false);
        }
        else
        {
            gmeLine.SetActive(true);
        }
    }

    //Set Color of Vector by "Set Color R,G,B" Button
    //ベクトルの色を変更する
    public void SetColor(Color color)
    {
        if (mrShapeArrow == null)
        {
            mrShapeArrow = gmeShapeArrow.GetComponent<MeshRenderer>();
        }
        if (mrShapeLine == null)
        {
            mrShapeLine = gmeShapeLine.GetComponent<MeshRenderer>();
        }
        if (mrQuad1 == null)
        {
            if (gmeQuad1 != null)
            {
                mrQuad1 = gmeQuad1.GetComponent<MeshRenderer>();
            }
        }
        if (mrQuad2 == null)
        {
            if (gmeQuad2 != null)
            {
                mrQuad2 = gmeQuad2.GetComponent<MeshRenderer>();
            }
        }
        // Reading .material gives each renderer its own material instance, so the tint changes
        // only this vector.
        mrShapeArrow.material.color = color;
      
        mrShapeLine.material.color = color;
        if (gmeQuad1 != null)
        {
            mrQuad1.material.color = color;
        }
        if (gmeQuad2 != null)
        {
            mrQuad2.material.color = color;
        }
    }

    public void OnDestroy()
    {
        if (mrShapeArrow != null)
        {
            // These per-renderer material instances are not destroyed along with the object, so
            // they are freed here.
            DestroyImmediate(mrShapeArrow.material);
        }
        if (mrShapeLine != null)
        {
            DestroyImmediate(mrShapeLine.material);
        }
        if (mrQuad1 != null)
        {
            DestroyImmediate(mrQuad1.material);
        }
        if (mrQuad2 != null)
        {
            DestroyImmediate(mrQuad2.material);
        }
    }
}
