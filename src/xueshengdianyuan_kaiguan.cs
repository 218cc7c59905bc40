/*
 * Toggles its object between two z angles and keeps x and y.
 */
using UnityEngine;

// 学生电源的开关（场景里只作引用）
public class xueshengdianyuan_kaiguan : MonoBehaviour
{
    // 开关换向：闭合为z=0，断开为z=24，与xueshengdianyuan048相同
    public void chang()
    {
        Vector3 e = transform.rotation.eulerAngles;
        // Any z above 20, such as 24 or even 350, goes to 0; any other z goes to 24.
        transform.rotation = Quaternion.Euler(e.x, e.y, e.z > 20 ? 0 : 24);
    }
}
