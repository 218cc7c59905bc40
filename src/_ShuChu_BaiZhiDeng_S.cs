/*
 * A simulated lamp load in a Unity electrics circuit: it adds one resistor cell between two nodes,
 * lights a point light in proportion to the current through it, and burns out above the rated
 * current. InitCircuit derives the resistance from the rated voltage and power, adds the cell to
 * the shared circuit, and puts two editable rating fields on the property panel.
 * AfterCircuitUpdate runs after each solve, re-applies the edited ratings to the cell and checks
 * for burnout. XiuFu reverses a burnout.
 */
using Lab.Electrics.Kernel;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// 负载电阻 根据功率公式 P = U * I => P = U * U / R 
/// </summary>
public class _ShuChu_BaiZhiDeng_S : ElectricsDevice
{
    /// <summary>
    /// Once set, AfterCircuitUpdate returns at once on every solve until XiuFu clears it.
    /// </summary>
    private bool burnout = false;//是否烧坏
    private float rated_voltage;//额定电压
    private float rated_power;//额定功率
    private float rated_current;//额定电流
    private float resistance;//负载电阻值
    private Light PointLight;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()//创建电路单元
    {
        PointLight = base.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27428)).GetComponent<Light>();
        rated_current = rated_power / rated_voltage;//根据额定电压与电功率计算额定电流
        // For example, 220 V and 40 W give 220*220/40 = 1210 ohms and a rated current of about
        // 0.18 A.
        resistance = rated_voltage * rated_voltage / rated_power;//计算负载电阻值R

        //创建内部电学节点和电路，会自动进行电学元件合并创建和电流表示绘制、负载箭头绘制等工作。
        nodes = new Lab.Electrics.Kernel.CircuitNode[2];//创建电压计和电流计的端口二个节点对象
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[1] { cells[0] });

        ElecPropertyItemInputFloat itemw;
        ElecPropertyItemInputFloat itemV;

        itemw = new ElecPropertyItemInputFloat(rated_power, 0, true, 1000, true);//输出表示的类型为 电阻R   ==>额定功率
        itemw.Name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27454);
        itemw.Editable = true;
        // Edits here only store the rating; the resistance changes at the next AfterCircuitUpdate.
        itemw.OnValueChanged += delegate
        {
            rated_power = itemw.Value;
        };
        itemV = new ElecPropertyItemInputFloat(rated_voltage, 0, true, 1000, true);//输出表示的类型为 电压V
        itemV.Name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27474);
        itemV.Editable = true;
        itemV.OnValueChanged += delegate
        {
            rated_voltage = itemV.Value;
        };
        PropertyPanelViewModel.Title = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27494);
        PropertyPanelViewModel.AddPropertyItems(new ElecPropertyItem[2] { itemV, itemw });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        if (burnout)
        {
            return;
        }
        float fCurrent = Mathf.Abs(cells[0].i);
        // With a rated current of 0.18 A, the lamp burns out above about 0.2 A.
        if (fCurrent > 1.1 * rated_current)
        {
            burnout = true;
            SetMsgText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25124));
            SetTextColor(Color.yellow);
            SetShowMsg(true);
            // Taking the cell out of the solver means no current flows through the lamp after
            // burnout.
            RunElectrics.Circuit.RemoveCell(new CircuitCell[1] { cells[0] });
            cells[0].i = 0;
            PointLight.enabled = false;
            PointLight.intensity = 0;
        }
        else
        {
            // Recomputing this on every update lets rating edits from the panel reach the solver.
            float fResistance = rated_voltage * rated_voltage / rated_power;
            cells[0].value = fResistance;
            RunElectrics.Circuit.hasChanged = true;//告诉电路模拟器需要重新计算
            // Brightness is 1 at rated current; at 0.09 A against 0.18 A it is 0.5.
            float fBrightness = fCurrent / rated_current;
            PointLight.enabled = true;
            PointLight.intensity = fBrightness;
            // The rated current follows the edited ratings here, with the resistance, so that the
            // current it is compared with next is solved from that resistance.
            rated_current = rated_power / rated_voltage;
        }
    }

    //故障修复
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        SetShowMsg(false);
        SetTextColor(Color.white);
        burnout = false;
        // This puts back the same cell that was removed at burnout.
        RunElectrics.Circuit.AddCell(new CircuitCell[1] { cells[0] });
        PointLight.enabled = true;
        // The current was set to 0 at burnout, so the light stays dark until the circuit solves
        // again.
        float fCurrent = Mathf.Abs(cells[0].i);
        float fBrightness = fCurrent / rated_current;
        PointLight.intensity = fBrightness;
    }
}
