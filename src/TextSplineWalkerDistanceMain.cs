/*
 * Copying in LateUpdate comes after every Update of the frame. Null entries in the list are
 * skipped.
 */
using System.Collections.Generic;

// 通电螺线管场景的主箭头：沿样条行走，并让listWalkerDistance中的箭头与它同向
public class TextSplineWalkerDistanceMain : SplineWalkerDistance
{
    public List<TextSplineWalkerDistance> listWalkerDistance = new List<TextSplineWalkerDistance>();

    void LateUpdate()
    {
        foreach (TextSplineWalkerDistance walker in listWalkerDistance)
            if (walker != null) walker.Forward = Forward;
    }
}
