/*
 * Simulates a small bulb as a single resistor cell whose resistance comes from its rated voltage
 * and power, then reacts to each circuit solve through the cell's current. InitCircuit must run
 * before updates: it locates the light and filament objects, creates two nodes and the cell, adds
 * it to RunElectrics.Circuit and registers the rating fields. Each AfterCircuitUpdate either burns
 * the bulb out, removing its cell until XiuFu restores it, or sets light intensity and filament
 * colour from the current's ratio to the rated current.
 */
using Lab.Electrics.Kernel;
using System;
using UnityEngine;

public class _ShuChu_XiaoDengPao_3_S : ElectricsDevice
{
    private bool burnout;                           //灯泡是否烧坏
    private float rated_voltage = 2.5f;           //额定电压V
    private float rated_power = 0.75f;             //额定功率W
    private float rated_current;                   //额定电流A
    private float resistance;                       //灯泡自身电阻Ω

    private Light PointLight;                       //灯泡亮度
    private GameObject gmeObjDengSi;                //灯丝模型，通过改变颜色模拟灯泡发光
    private ElecPropertyItemInputFloat itemV;       //额定电压 输入框
    private ElecPropertyItemInputFloat itemW;       //额定功率 输入框
    private Color col;                              //调整灯丝颜色

    protected override void InitCircuit()
    {
        PointLight = transform.Find("灯光").GetComponent<Light>();//灯泡亮暗程度
        gmeObjDengSi = transform.Find("组合").gameObject;       //灯泡里的灯丝
        //灯泡     计算额定电流
        rated_current = rated_power / rated_voltage;
        // Default ratings give 2.5² / 0.75 ≈ 8.33 Ω and a rated current of 0.3 A.
        resistance = rated_voltage * rated_voltage / rated_power;//灯泡自身电阻

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        // cells[0] is the only cell and is read back after every solve.
        cells = new CircuitCell[1];
        // 创建灯泡元件，连接节点，设置构造状态，输入值
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[]
       {
           cells[0]
       });

        //编辑电压属性
        this.itemV = new ElecPropertyItemInputFloat(this.rated_voltage, 0f, true, 10f, true);
        this.itemV.Name = "额定电压";
        itemV.Editable = true;//可否更改电压
        // Edits only update the stored ratings; nothing is recomputed until the next
        // AfterCircuitUpdate.
        this.itemV.OnValueChanged += new Action(this.OnRatedVoltageChanged);
        //编辑功率属性
        this.itemW = new ElecPropertyItemInputFloat(this.rated_power, 0f, true, 10f, true);
        this.itemW.Name = "额定功率";
        itemW.Editable = true;//可否更改功率
        this.itemW.OnValueChanged += new Action(this.OnRatedPowerChanged);
        //标题显示为灯泡名称：灯泡
        PropertyPanelViewModel.Title = "灯泡";
        PropertyPanelViewModel.AddPropertyItems(new ElecPropertyItem[]
        {
            this.itemV,
            this.itemW,

        });
    }

    //修复灯泡，重新接入电路
    private void XiuFu()
    {
        // Resetting the flag before re-adding the cell lets the burnout check run again on the
        // next update.
        burnout = false;
        RunElectrics.Circuit.AddCell(new CircuitCell[]
        {
            cells[0]
        });
    }

    //主要实现烧坏灯泡
    protected override void AfterCircuitUpdate()
    {
        // Once burnt, every update stops here, so the light stays off and the cell stays out.
        if (burnout)//灯泡已烧坏
        {
            return;
        }

        // Current through the cell can come out negative depending on direction, so its magnitude
        // is used.
        float abs_i = Mathf.Abs(cells[0].i);    //取电流绝对值

        // With default ratings the threshold is 1.3 × 0.3 A = 0.39 A, using the rated current
        // stored at the end of the previous update.
        if (abs_i > 1.3 * rated_current)           //超过额定电流的1.3倍，灯泡烧坏
        {
            burnout = true;//灯泡烧坏
            RunElectrics.Circuit.RemoveCell(new CircuitCell[]{cells[0]});//去掉灯泡，断开电路
            cells[0].i = 0f;                         //灯泡无法发生作用，电流置0
            PointLight.enabled = false;
            PointLight.intensity = 0f;
            this.gmeObjDengSi.GetComponent<MeshRenderer>().material.color = UnityEngine.Color.white;
            SetMsgText("灯泡已烧坏，置零电流" + "\n");           //提示信息
            SetTextColor(Color.yellow);
            SetShowMsg(true);                              //提示框
            return;
        }

        // Rebuilt from the current ratings each time, so an edited rating changes the cell's
        // resistance before the next solve.
        float value = rated_voltage * rated_voltage / rated_power;
        cells[0].value = value;
        RunElectrics.Circuit.hasChanged = true;
        // Intensity is 3 at the rated current and grows linearly, for example 1.5 at half the
        // rated current.
        float pointLight_intensity = 3f * abs_i / rated_current;//灯泡亮度
        PointLight.enabled = true;                          //点亮灯泡
        PointLight.intensity = pointLight_intensity;
        SetTextColor(Color.white);
        SetShowMsg(false);                      //不显示提示框

        float range = abs_i / rated_current;    //灯泡电流与额定电流比值
        // The ratio cannot be negative, so in practice only values above 1 are clamped, to 1.
        if (range < 0f)
        {
            range = 0f;
        }
        else if (range > 1f)
        {
            range = 1f;
        }

        Color col;
        // For example 0.06 A on a 0.3 A rating gives 0.2 and a red filament, while 0.27 A gives
        // 0.9 and a white one.
        if (range > 0.1f)//灯泡正在发光
        {
            if (range >= 0.8f)
            {
                col = UnityEngine.Color.white;
            }
            else
            {
                col = UnityEngine.Color.red;
            }
        }
        else                                    //没有发光，即灯泡灭掉
        {
            col = UnityEngine.Color.white;
        }
        this.gmeObjDengSi.GetComponent<MeshRenderer>().material.color = col;//改变灯丝颜色

        // The rated current follows the edited ratings here, with the resistance, so that the
        // current it is compared with next is solved from that resistance.
        rated_current = rated_power / rated_voltage;
    }

    private void OnRatedVoltageChanged()
    {
        // The resistance matching this value is written to the cell on the next
        // AfterCircuitUpdate.
        rated_voltage = this.itemV.Value;
    }
    private void OnRatedPowerChanged()
    {
        rated_power = this.itemW.Value;
    }
}
