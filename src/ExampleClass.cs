/*
 * Draws a flat fan of coloured lines from this object's origin every frame with immediate-mode GL,
 * using one material shared by all instances. The material is built once, then bound before the
 * lines are emitted in the object's local space.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour
{
    /// <summary>
    /// LineColor
    /// </summary>
    public Color m_lineColor = Color.blue;//设置指定颜色
    public int lineCount = 100;//直线数量
    public float radius = 3.0f;//半径

    static Material lineMaterial;

    /// <summary>
    /// Builds the material only on the first call, because the field is static. It blends by alpha,
    /// draws both faces and writes no depth.
    /// </summary>
    static void CreateLineMaterial()
    {
        if (!lineMaterial)
        {
            Shader shader = Shader.Find("Hidden/Internal-Colored");
            lineMaterial = new Material(shader);
            lineMaterial.hideFlags = HideFlags.HideAndDontSave;

            lineMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            lineMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);

            lineMaterial.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
            lineMaterial.SetInt("_ZWrite", 0);
        }
    }

    //will be called by camera after regular rendering is dong
    public void OnRenderObject()
    {
        CreateLineMaterial();
        lineMaterial.SetPass(0);//激活第一个pass

        GL.PushMatrix();//推入矩阵到矩阵堆栈
        // Multiplying by localToWorldMatrix makes the vertices below follow the object's position,
        // rotation and scale. PopMatrix undoes this.
        GL.MultMatrix(transform.localToWorldMatrix);

        GL.Begin(GL.LINES);//绘制直线

        for (int i = 0; i < lineCount; i++)
        {
            // Spreads lineCount spokes evenly around a full turn. With 100 lines, i = 25 gives rad
            // = π/2, so the endpoint is (0, radius, 0).
            float rad = (float)i / lineCount * 3.1415927f * 2;//计算角度
            GL.Color(m_lineColor);

            GL.Vertex3(0, 0, 0);
            GL.Vertex3(Mathf.Cos(rad) * radius, Mathf.Sin(rad) * radius, 0);//画线
        }

        GL.End();
        GL.PopMatrix();//从矩阵堆栈弹出矩阵
    }
}
