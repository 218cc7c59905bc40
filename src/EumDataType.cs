/// <summary>
/// The kinds of value a field object writes into its linked program variables.
/// </summary>
public enum EumDataType
{
    x_value,
    y_value,
    z_value,
    x,
    y,
    z,
    rx_value,
    ry_value,
    rz_value,
    length,
    R,
    width,
    leftDeg,
    rightDeg,
    pedal,
    visible
}
