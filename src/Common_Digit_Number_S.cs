/*
 * Shows the single character in Value by switching seven child objects on or off, as a segmented
 * digit would. Start looks up the seven children by fixed names once. Update then redraws them
 * every frame from Value, so another script or the Inspector only has to change Value for the
 * display to follow on the next frame. Unity's call order runs Start before the first Update, so
 * the slices are resolved before any redraw.
 */
using UnityEngine;

public class Common_Digit_Number_S : MonoBehaviour
{
    /// <summary>
    /// Character to display, read again every frame. Digits '0' to '9', '-' and ' ' each have their
    /// own pattern, and any other character falls to the default pattern. It starts as '5'.
    /// </summary>
    public char Value = '5';
    private GameObject Slice1;
    private GameObject Slice2;
    private GameObject Slice3;
    private GameObject Slice4;
    private GameObject Slice5;
    private GameObject Slice6;
    private GameObject Slice7;

    /// <summary>
    /// Resolves each slice field once, by exact child name. If a name has no matching child, that
    /// field stays null, and the first SetActive call on it in UpdateShow throws a
    /// NullReferenceException on every frame.
    /// </summary>
    private void Start()
    {
        this.Slice1 = this.GetChild("4,0,r,\u001DD~Kp,\u001DD~Kr");

        this.Slice2 = this.GetChild("4,0,u,\u001DCxCs");

        this.Slice3 = this.GetChild("4,0,u,\u001DAyCeAr");

        this.Slice4 = this.GetChild("4,0,s,\u001DAuGrAr");

        this.Slice5 = this.GetChild("4,0,v,\u001DDvGrAr");

        this.Slice6 = this.GetChild("4,0,u,\u001DAxAeAr");

        this.Slice7 = this.GetChild("4,0,u,\u001DC|AeAr");
    }

    /// <summary>
    /// Redraws on every frame rather than on change, so writes to Value need no notification, but
    /// all seven SetActive calls run even when nothing changed.
    /// </summary>
    private void Update()
    {
        this.UpdateShow();
    }

    /// <summary>
    /// Scans only the direct children of this object, in hierarchy order, and returns the first
    /// whose name equals childName exactly (case-sensitive). Grandchildren are not searched, and
    /// null comes back when no child matches. With duplicate names, the earlier sibling wins.
    /// </summary>
    private GameObject GetChild(string childName)
    {
        GameObject result = null;
        foreach (Transform tranChild in base.gameObject.transform)
        {
            if (tranChild.gameObject.name == childName)
            {
                result = tranChild.gameObject;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Sets all seven slices in every branch, so no slice keeps its state from the previous
    /// character. For example, '1' lights only Slice3 and Slice6, '8' lights all seven, and '-'
    /// lights only Slice4.
    /// </summary>
    private void UpdateShow()
    {
        char c = this.Value;
        switch (c)
        {
            case '0':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(true);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(false);
                this.Slice5.SetActive(true);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(true);
                break;
            case '1':
                this.Slice1.SetActive(false);
                this.Slice2.SetActive(false);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(false);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(false);
                break;
            case '2':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(false);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(true);
                this.Slice6.SetActive(false);
                this.Slice7.SetActive(true);
                break;
            case '3':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(false);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(true);
                break;
            case '4':
                this.Slice1.SetActive(false);
                this.Slice2.SetActive(true);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(false);
                break;
            case '5':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(true);
                this.Slice3.SetActive(false);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(true);
                break;
            case '6':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(true);
                this.Slice3.SetActive(false);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(true);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(true);
                break;
            case '7':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(false);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(false);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(false);
                break;
            case '8':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(true);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(true);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(true);
                break;
            case '9':
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(true);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(true);
                break;
            case '-':
                this.Slice1.SetActive(false);
                this.Slice2.SetActive(false);
                this.Slice3.SetActive(false);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(false);
                this.Slice7.SetActive(false);
                break;
            // A space turns every slice off, blanking the display.
            case ' ':
                this.Slice1.SetActive(false);
                this.Slice2.SetActive(false);
                this.Slice3.SetActive(false);
                this.Slice4.SetActive(false);
                this.Slice5.SetActive(false);
                this.Slice6.SetActive(false);
                this.Slice7.SetActive(false);
                break;
            // Any unlisted character, such as 'A' or a lowercase letter, lights Slice1 through
            // Slice6 and leaves Slice7 off.
            default:
                this.Slice1.SetActive(true);
                this.Slice2.SetActive(true);
                this.Slice3.SetActive(true);
                this.Slice4.SetActive(true);
                this.Slice5.SetActive(true);
                this.Slice6.SetActive(true);
                this.Slice7.SetActive(false);
                break;
        }
    }
}
