/*
 * Lets a pipe piece snap either onto a tagged socket or onto another piece of the same kind, and
 * follow the thing it snapped to. While `b` is set, `Update` copies `linkpos`'s position onto the
 * piece every frame. It also clears the drag layer according to `Lab3D.mouseState` and straightens
 * the rotation once the piece is lifted. Trigger entry records each link on both sides through the
 * `ganggandepinghentiaojian_gz` `linkobj`/`parentobj` fields. The scene controller walks those
 * fields to add up chains, and trigger exit undoes the links.
 */
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

public partial class ganggangdepinghentiaojian_gm : MonoBehaviour
{
    /// <summary>
    /// `minpos` and `maxpos` keep the starting z, and `ys` holds the start position; all three are
    /// set in `Awake`.
    /// </summary>
    Vector3 minpos, maxpos, ys;

    private Transform _trans;

    /// <summary>
    /// Transform this piece follows while `b` is true; a non-null value makes `OnTriggerEnter`
    /// ignore every new contact.
    /// </summary>
    private Transform linkpos;

    /// <summary>
    /// Child "tftft", the point that a piece linked underneath this one snaps to.
    /// </summary>
    private Transform tft;

    public Text txt;

    public ganggandepinghetiaojian_thc thc;

    public void restart()
    {
        restartb = true;
    }

    public bool restartb;

    /// <summary>
    /// When true, `Update` pins this piece to `linkpos` each frame, overriding any other movement.
    /// </summary>
    public bool b;

    private void Awake()
    {
        
        minpos = new Vector3(-0.5f, 0.0149f, transform.position.z);
        maxpos = new Vector3(0f, 1f, transform.position.z);

        _trans = transform;


        ys = transform.position;

        tft = transform.Find("tftft");

        
    }

    private void Update()
    {
        
        Vector3 pos = transform.position;

        if (Lab3D.mouseState == 0)
        {
            if (gameObject.layer == 8)
            {
                gameObject.layer = 0;
            }
        }
        // With mouse state 1, a piece on layer 8 drops its link, so it moves freely instead of
        // being pinned.
        if (Lab3D.mouseState == 1)
        {
            if (gameObject.layer == 8)
            {
                b = false;
                linkpos = null;
            }
        }

        // Above this height the rotation eases toward zero by at most 5 degrees per frame, which
        // lets the straightness check in `OnTriggerEnter` pass.
        if(pos.y > 0.0450324f)
        {
            transform.localEulerAngles = Vector3.MoveTowards(transform.localEulerAngles, Vector3.zero, 5f);
        }
        if (b)
        {
            transform.position = linkpos.transform.position;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(linkpos)
        {
            return;
        }

        // Links are only accepted when the x angle is exactly zero, so a tilted piece passes
        // through without snapping.
        if(transform.localEulerAngles.x != 0)
        {
            return;
        }

        if (other.tag == "unreadable_tag")
        {
            // If `thc.b` is false, a hint message is shown instead of linking.
            if (!thc.b)
            {
                TiShiCtrl.instance.TiShiMessageSet("请先松开该水管阀门后再尝试与当前阀门相连");
                return;
            }

            // A socket already holding a piece rejects a second one.
            if (other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj)
            {
                return;
            }

            other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = transform;

            transform.GetComponent<ganggandepinghentiaojian_gz>().parentobj = other.transform.Find("pppp");

            linkpos = other.transform.Find("pppp");

            // Clearing `UseObj` and the layer releases the piece from dragging once it snaps.
            ShowLine.UseObj = null;

            gameObject.layer = 0;

            b = true;
        }

        if (other.tag == "gangganggm")
        {
            float y = transform.position.y;

            Vector3 p = other.transform.position;

            // The lower piece follows the upper piece's "tftft" child, and the upper piece's
            // `linkobj` points to the lower one, so chains run downward from the socket.
            if(y < p.y)
            {
                ShowLine.UseObj = null;

                gameObject.layer = 0;

                b = true;

                linkpos = other.GetComponent<ganggangdepinghentiaojian_gm>().tft;

                other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = transform;
            }
            else
            {
                ShowLine.UseObj = null;

                other.gameObject.layer = 0;

                other.transform.GetComponent<ganggangdepinghentiaojian_gm>().b = true;

                other.transform.GetComponent<ganggangdepinghentiaojian_gm>().linkpos = tft;

                transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = other.transform;
            }
        }
    }

   

    private void OnTriggerExit(Collider other)
    {
        // The socket's `linkobj` is cleared only if it still points here, so leaving never unlinks
        // another piece.
        if (other.tag == "unreadable_tag")
        {
            if(other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj == transform)
            {
                other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = null;
            }

            linkpos = null;

            transform.GetComponent<ganggandepinghentiaojian_gz>().parentobj = null;

            b = false;
        }

        if (other.tag == "gangganggm")
        {
            if(other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj == transform)
            {
                other.transform.GetComponent<ganggandepinghentiaojian_gz>().linkobj = null;
            }

            // Both pieces' follow state is cleared only when this piece currently has a link.
            if (linkpos)
            {
                if(linkpos.parent == other.transform)
                {
                    linkpos = null;
                }

                other.GetComponent<ganggandepinghentiaojian_gz>().parentobj = null;

                other.GetComponent<ganggangdepinghentiaojian_gm>().b = false;

                linkpos = null;

                b = false;
            }
        }
    }

}
