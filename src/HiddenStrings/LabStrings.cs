/// <summary>
/// Hidden strings used as named members: each holds its own name.
/// </summary>
public static class LabStrings
{
    public const string LAB_METASHAPE = nameof(LAB_METASHAPE);
}
