// 060场景的样条行走器：沿用Curvy的SplineWalkerDistance
public class SplineWalkerDistance060 : SplineWalkerDistance
{
}
