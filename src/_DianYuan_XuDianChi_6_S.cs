/*
 * Models a source as one circuit cell between two nodes, with the stored internal resistance and
 * EMF each multiplied by 6 inside the cell and on the panel. InitCircuit creates the nodes and
 * cell, registers the cell and fills the panel. SetR and SetOverI reject values of zero or below,
 * then remove and re-add the cell. After each circuit update, the solved cell current is compared
 * against the overload threshold to show or hide a red message.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianYuan_XuDianChi_6_S : ElectricsDevice
{
    #region 内部电学参数

    /// <summary>
    ///     内阻
    /// </summary>
    private float resistance;

    /// <summary>
    ///     电动势
    /// </summary>
    private float voltage;

    /// <summary>
    ///     过载电流
    /// </summary>
    private float over_current;

    /// <summary>
    ///     是否损坏
    /// </summary>
    private bool isBurnout;

    #endregion

    #region 电学参数 & 电路初始化

    protected override void InitCircuit()
    {
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U,
            resistance * 6f, -voltage * 6f);
        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
    }

    protected override void AfterCircuitUpdate()
    {
        // Abs makes current in either direction count; a current exactly equal to the threshold
        // does not trigger the message.
        if (Mathf.Abs(cells[0].i) > over_current)
        {
            SetMsgText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23084));
            SetTextColor(Color.red);
            SetShowMsg(true);
        }
        else
        {
            SetMsgText(string.Empty);
            SetTextColor(Color.white);
            SetShowMsg(false);
        }
    }

    public float GetR()
    {
        return resistance;
    }

    /**
     * - 参数不合法? 调用错误 返回错误信息 不改变电阻
     * - 需要改变电路状态 -> 电路中移除设备 -> 改变电阻 -> 加入到电路中
     * - 更新Panel
     */
    public bool SetR(float r, out string msg)
    {
        if (r <= 0f)
        {
            msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23102);
            return false;
        }

        resistance = r;
        SetParamText();

        // The cell is removed before r changes and added again afterwards, so the circuit
        // registers it with the new value.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance * 6f;
        RunElectrics.Circuit.AddCell(cells[0]);

        msg = string.Empty;

        return true;
    }

    public float GetOverI()
    {
        return over_current;
    }

    public bool SetOverI(float i, out string msg)
    {
        if (i <= 0f)
        {
            msg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22330);
            return false;
        }
        over_current = i;
        // The cell's values are unchanged here; the new threshold only takes effect at the next
        // AfterCircuitUpdate.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        RunElectrics.Circuit.AddCell(cells[0]);
        msg = string.Empty;
        return true;
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }

    /**
     * 提供具体实现
     */
    protected override void SetParamText()
    {
        // The panel shows the scaled values, so a resistance of 0.5 appears as 3.
        var str = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22406)
                  + (resistance * 6f) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20666)
                  + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23120) + (voltage * 6f) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16472);
        SetParamText(str);
    }

    #endregion
}
