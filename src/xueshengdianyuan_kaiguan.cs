using UnityEngine;

// 学生电源的开关（场景里只作引用）
public class xueshengdianyuan_kaiguan : MonoBehaviour
{
}
