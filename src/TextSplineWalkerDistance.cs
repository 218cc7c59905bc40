// 通电螺线管场景的磁感线箭头：沿用Curvy的SplineWalkerDistance
public class TextSplineWalkerDistance : SplineWalkerDistance
{
}
