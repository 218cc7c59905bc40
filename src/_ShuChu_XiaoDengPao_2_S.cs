/*
 * Models a small bulb as one resistor cell between two nodes in the shared circuit, sized from its
 * rated voltage and power, and after each circuit solve reads that cell's current to drive a point
 * light and the filament colour. InitCircuit must run first: it finds the child objects, builds
 * and adds the cell to RunElectrics.Circuit, and puts two editable rating fields in the property
 * panel. A current above 1.3 times the rated current marks the bulb burnt, removes its cell and
 * stops later updates until XiuFu adds the cell back.
 */
using Lab.Electrics.Kernel;
using System;
using UnityEngine;


public class _ShuChu_XiaoDengPao_2_S : ElectricsDevice
{
    private bool burnout;                           //灯泡是否烧坏
    private float rated_voltage = 2.5f;           //额定电压V
    private float rated_power = 0.75f;             //额定功率W
    private float rated_current;                   //额定电流A
    private float resistance;                       //灯泡自身电阻Ω

    private Light PointLight;                       //灯光，通过改变亮度模拟灯泡亮暗
    private GameObject gmeObjDengSi;                //灯丝模型，通过改变颜色模拟灯泡发光
    private ElecPropertyItemInputFloat itemV;       //额定电压 输入框
    private ElecPropertyItemInputFloat itemW;       //额定功率 输入框
    private Color col;                              //调整灯丝颜色
    protected override void InitCircuit()
    {
        PointLight = transform.Find("灯光").GetComponent<Light>();
        gmeObjDengSi = transform.Find("组合").gameObject;
        // With the defaults, 0.75 W / 2.5 V gives 0.3 A and 2.5² / 0.75 gives about 8.33 Ω; a zero
        // rating makes these float divisions yield infinity or NaN instead of throwing.
        rated_current = rated_power / rated_voltage;
        resistance = rated_voltage * rated_voltage / rated_power;

        // AfterCircuitUpdate reads the current back from cells[0], so that slot must stay the bulb
        // resistor.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // 创建灯泡元件，连接节点，设置构造状态，输入值
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[]
        {
            cells[0]
        });

        //完善电压属性
        this.itemV = new ElecPropertyItemInputFloat(this.rated_voltage, 0f, true, 10f, true);
        this.itemV.Name = "额定电压";
        itemV.Editable = true;//可否更改电压
        // The handlers only store the new rating; the cell value and rated current are recomputed
        // later in AfterCircuitUpdate.
        this.itemV.OnValueChanged += new Action(this.OnRatedVoltageChanged);
        //完善功率属性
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
        // Clearing the flag lets the next AfterCircuitUpdate run its checks again; the same cell
        // object is re-added with the value it last held.
        burnout = false;
        RunElectrics.Circuit.AddCell(new CircuitCell[]
        {
            cells[0]
        });
    }

    protected override void AfterCircuitUpdate()
    {
        // A burnt bulb keeps its light off and its cell out of the circuit on every later update.
        if (burnout)                                            //灯泡已烧坏
        {
            return;
        }

        // The sign of the solved current depends on its direction between the two nodes, so only
        // the magnitude is compared.
        float abs_i = Mathf.Abs(cells[0].i);                    //取电流绝对值

        // With the defaults the limit is 1.3 × 0.3 A = 0.39 A; rated_current here is the value
        // left by the previous update.
        if (abs_i > 1.3 * rated_current)                        //灯泡烧坏
        {
            burnout = true;
            // Removing the cell opens the circuit at the bulb.
            RunElectrics.Circuit.RemoveCell(new CircuitCell[]
            {
                cells[0]
            });
            cells[0].i = 0f;                                    //置零电流，灯泡无法发生作用
            PointLight.enabled = false;                         //熄灭灯泡
            PointLight.intensity = 0f;                          //不会发光
            this.gmeObjDengSi.GetComponent<MeshRenderer>().material.color = UnityEngine.Color.white;
            SetMsgText("灯泡已烧坏，置零电流" + "\n");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
            return;
        }

        // Recomputed on every update from the possibly edited ratings, so an edit changes the
        // cell's resistance before the next solve.
        float value = rated_voltage * rated_voltage / rated_power;
        cells[0].value = value;
        RunElectrics.Circuit.hasChanged = true;
        // Brightness is linear in current: 0.3 A on a 0.3 A rating gives 3, and just under the
        // 0.39 A limit it nears 3.9.
        float intensity = 3f * abs_i / rated_current;          //根据灯泡电流计算pointLight亮度值
        PointLight.enabled = true;                              //点亮灯泡
        PointLight.intensity = intensity;
        SetTextColor(Color.white);
        SetShowMsg(false);                                      //不显示提示框

        float num = abs_i / rated_current;                      //灯泡电流与额定电流比值
        // The ratio comes from an absolute value, so only the upper clamp can act; anything above
        // 1 becomes 1.
        if (num < 0f)
        {
            num = 0f;
        }
        else if (num > 1f)
        {
            num = 1f;
        }

        Color col;
        // Example on a 0.3 A rating: 0.15 A gives 0.5 and a red filament, 0.24 A gives 0.8 and
        // white, and 0.03 A gives 0.1, which is not above 0.1, so white too.
        if (num > 0.1f)                                         //灯泡亮起
        {
            if (num >= 0.8f)
            {
                col = UnityEngine.Color.white;
            }
            else
            {
                col = UnityEngine.Color.red;
            }
        }
        else                                                    //灯泡熄灭
        {
            col = UnityEngine.Color.white;
        }
        this.gmeObjDengSi.GetComponent<MeshRenderer>().material.color = col;

        // The rated current follows the edited ratings here, with the resistance, so that the
        // current it is compared with next is solved from that resistance.
        rated_current = rated_power / rated_voltage;
    }

    private void OnRatedVoltageChanged()
    {
        // Takes effect from the next AfterCircuitUpdate, which writes the matching resistance into
        // the cell.
        rated_voltage = this.itemV.Value;
    }

    private void OnRatedPowerChanged()
    {
        rated_power = this.itemW.Value;
    }
}
