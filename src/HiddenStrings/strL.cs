/// <summary>
/// Hidden variable-name strings, one per BLValueNameResTable entry: each comes back as the entry's
/// own name.
/// </summary>
public static class strL
{
    public static string get(BLValueNameResTable id)
    {
        return id.ToString();
    }
}

public enum BLValueNameResTable
{
    BLPrefix,
    NameValueBLObj,
    DRotDegreeBLObj,
    YBLObj,
    VNewtonBLObj,
    XBLObj,
    DForceBLObj,
    ZBLObj,
    DLengthBLObj,
    DRBLObj,
    DWidthBLObj,
    DLRotDegreeBLObj,
    DLHeightBLObj,
    DRRotDegreeBLObj,
    DRHeightBLObj,
    VisibleBLObj,
    RYBLObj
}
