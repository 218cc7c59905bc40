/*
 * Simulates a board of four resistance wires in an electric lab scene. Each wire is a Jss record
 * whose name selects a value P from the static DaoDianLv table, and whose L and R feed
 * getResistance; that result becomes the resistance of one of four separate resistor cells on the
 * shared circuit. InitCircuit builds the table, the default wires, the cells, the menu and the
 * labObj lists. Start reloads the wires from those lists. SetPropertyPanel exposes a display name
 * plus name, R and L per wire, and ApplyPropertyPanel reads them back by position. After each
 * change, UpdateAllWire refreshes the models, the labels and the cell resistances.
 */
using Lab;
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;
using JLSGUbWRWlHBPFk832;
using System.Runtime.CompilerServices;

public class _DianZu_DianZuSiShiYanBan_S : ElectricsDevice
{
    /// <summary>
    /// Flat discs, one per wire, whose x and z scale follow that wire's R.
    /// </summary>
    public GameObject gmeCyA;
    public GameObject gmeCyB;
    public GameObject gmeCyC;
    public GameObject gmeCyD;
    /// <summary>
    /// Name labels for wires A to D, filled with a fixed prefix plus the wire's strName.
    /// </summary>
    public GameObject gmeTextA;
    public GameObject gmeTextB;
    public GameObject gmeTextC;
    public GameObject gmeTextD;
    /// <summary>
    /// Labels showing each wire's R followed by a shared suffix.
    /// </summary>
    public GameObject gmeTextA_S;
    public GameObject gmeTextB_S;
    public GameObject gmeTextC_S;
    public GameObject gmeTextD_S;
    /// <summary>
    /// Labels showing each wire's L; their anchored x is also set to L, so they slide with the wire
    /// end.
    /// </summary>
    public GameObject gmeTextA_L;
    public GameObject gmeTextB_L;
    public GameObject gmeTextC_L;
    public GameObject gmeTextD_L;
    public GameObject gmeTerminal_1B;
    public GameObject gmeTerminal_2B;
    public GameObject gmeTerminal_3B;
    public GameObject gmeTerminal_4B;
    /// <summary>
    /// Posts placed at the far end of each wire along x, so they move when L changes.
    /// </summary>
    public GameObject gmeJieXianZhu001;
    public GameObject gmeJieXianZhu003;
    public GameObject gmeJieXianZhu005;
    public GameObject gmeJieXianZhu007;
    /// <summary>
    /// Wire bodies whose material comes from the wire name and whose position and scale come from L
    /// and R.
    /// </summary>
    public GameObject gmeCySi_A;
    public GameObject gmeCySi_B;
    public GameObject gmeCySi_C;
    public GameObject gmeCySi_D;
    private string strJSA;
    private string strJSB;
    private string strJSC;
    private string strJSD;
    /// <summary>
    /// Four wire records, indexed 0 to 3 for A to D; every array index in this class assumes
    /// exactly four.
    /// </summary>
    _DianZu_DianZuSiShiYanBan_S.Jss[] jss;

    //使用特性方法，禁止内联
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The table must be filled before any getPByName call; with empty entries every lookup
        // finds no match and returns 0.
        _DianZu_DianZuSiShiYanBan_S.DaoDianLv.Init();
        this.jss = new _DianZu_DianZuSiShiYanBan_S.Jss[4];
        this.jss[0] = new _DianZu_DianZuSiShiYanBan_S.Jss();
        // Wires 0 to 2 start with the same name key and wire 3 with another; these defaults and
        // the R and L values below match the init values offered in SetPropertyPanel.
        this.jss[0].strName = RandomStr.AiVF0Wc6T(0x5D6E);
        this.jss[0].L = 0.5f;
        this.jss[0].R = 0.2f;
        this.jss[1] = new _DianZu_DianZuSiShiYanBan_S.Jss();
        this.jss[1].strName = RandomStr.AiVF0Wc6T(0x5D6E);
        this.jss[1].L = 1f;
        this.jss[1].R = 0.2f;
        this.jss[2] = new _DianZu_DianZuSiShiYanBan_S.Jss();
        this.jss[2].strName = RandomStr.AiVF0Wc6T(0x5D6E);
        this.jss[2].L = 0.5f;
        this.jss[2].R = 0.4f;
        this.jss[3] = new _DianZu_DianZuSiShiYanBan_S.Jss();
        this.jss[3].strName = RandomStr.AiVF0Wc6T(0x5D76);
        this.jss[3].L = 0.5f;
        this.jss[3].R = 0.2f;
        // P is cached on each record, so it is looked up only once the name is set.
        this.jss[0].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[0].strName);
        this.jss[1].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[1].strName);
        this.jss[2].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[2].strName);
        this.jss[3].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[3].strName);
        // Layout of the persisted lists: strDates holds the four names in wire order, and
        // floatDates holds R then L per wire, so wire i has R at 2i and L at 2i+1. Start and
        // ApplyPropertyPanel index by this layout.
        this.labObj.strDates.Add(this.jss[0].strName);
        this.labObj.floatDates.Add(this.jss[0].R);
        this.labObj.floatDates.Add(this.jss[0].L);
        this.labObj.strDates.Add(this.jss[1].strName);
        this.labObj.floatDates.Add(this.jss[1].R);
        this.labObj.floatDates.Add(this.jss[1].L);
        this.labObj.strDates.Add(this.jss[2].strName);
        this.labObj.floatDates.Add(this.jss[2].R);
        this.labObj.floatDates.Add(this.jss[2].L);
        this.labObj.strDates.Add(this.jss[3].strName);
        this.labObj.floatDates.Add(this.jss[3].R);
        this.labObj.floatDates.Add(this.jss[3].L);
        // Two nodes per cell and no shared nodes, so each wire is an independent resistor until it
        // is wired up in the scene.
        nodes = new CircuitNode[8];
        for (int i = 0; i < this.nodes.Length; i++)
        {
            this.nodes[i] = new CircuitNode();
        }
        cells = new CircuitCell[4];
        // The last argument is the starting resistance; UpdateAllWire later overwrites both r and
        // value with the same figure.
        this.cells[0] = new CircuitCell(this.nodes[0], this.nodes[1], CircuitCellType.R, 0f, (float) this.jss[0].getResistance());
        this.cells[1] = new CircuitCell(this.nodes[2], this.nodes[3], CircuitCellType.R, 0f, (float) this.jss[1].getResistance());
        this.cells[2] = new CircuitCell(this.nodes[4], this.nodes[5], CircuitCellType.R, 0f, (float) this.jss[2].getResistance());
        this.cells[3] = new CircuitCell(this.nodes[6], this.nodes[7], CircuitCellType.R, 0f, (float) this.jss[3].getResistance());
        this.RunElectrics.Circuit.AddCell(this.cells);
        // UpdateAllWire writes cells[i].r, so it has to run after the cells are created; calling
        // it here makes the models match the defaults from the start.
        this.UpdateAllWire();
        // Keeps the part of labObj.name after the last occurrence of a separator string and puts a
        // fixed prefix before it. If the separator is at index 4 of a 7-character name,
        // Substring(5, 2) takes the last two characters. If no separator is found, LastIndexOf
        // gives -1, so the whole name is used.
        this.labObj.showName = RandomStr.AiVF0Wc6T(0x5D7E) + this.labObj.name.Substring(this.labObj.name.LastIndexOf(RandomStr.AiVF0Wc6T(0x3808)) + 1, (this.labObj.name.Length - this.labObj.name.LastIndexOf(RandomStr.AiVF0Wc6T(0x3808))) - 1);
        this.labObj.isMenuEnable = true;
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount, strMenu and iMenuState must all agree on two entries.
        this.labObj.labMenu.iCount = 2;
        this.labObj.labMenu.strMenu = new string[2];
        this.labObj.labMenu.iMenuState = new int[2];
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.strMenu[0] = RandomStr.AiVF0Wc6T(0x26D6);
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.labMenu.strMenu[1] = RandomStr.AiVF0Wc6T(0x2730);
        this.labObj.labMenu.iMenuState[1] = 2;
        this.labObj.settingDialogName = RandomStr.AiVF0Wc6T(0x4FD2);
    }

    //使用特性方法，禁止内联
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        // The base class runs first; the lines below need jss, which only InitCircuit creates.
        base.Start();
        // Rebuilds each wire from the labObj lists using the R-at-2i, L-at-2i+1 layout, so list
        // contents override the defaults set in InitCircuit.
        this.jss[0].strName = this.labObj.strDates[0];
        this.jss[0].L = this.labObj.floatDates[1];
        this.jss[0].R = this.labObj.floatDates[0];
        this.jss[1].strName = this.labObj.strDates[1];
        this.jss[1].L = this.labObj.floatDates[3];
        this.jss[1].R = this.labObj.floatDates[2];
        this.jss[2].strName = this.labObj.strDates[2];
        this.jss[2].L = this.labObj.floatDates[5];
        this.jss[2].R = this.labObj.floatDates[4];
        this.jss[3].strName = this.labObj.strDates[3];
        this.jss[3].L = this.labObj.floatDates[7];
        this.jss[3].R = this.labObj.floatDates[6];
        // P depends on the name just restored; skipping this would leave each wire with the P of
        // its previous name.
        this.jss[0].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[0].strName);
        this.jss[1].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[1].strName);
        this.jss[2].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[2].strName);
        this.jss[3].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[3].strName);
        this.UpdateAllWire();
    }

    //使用特性方法，禁止内联
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
    }

    //使用特性方法，禁止内联
    [MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateAllWire()
	{
		// Picks a material for each wire body by comparing its name against five keys, with the
		// same name-to-material pairing on all four wires. Any other name, including the remaining
		// table names, falls to the else branch.
		if (this.jss[0].strName == RandomStr.AiVF0Wc6T(0x5DA0))
		{
			this.gmeCySi_A.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5DA6)) as Material;
		}
		else if (this.jss[0].strName == RandomStr.AiVF0Wc6T(0x5E28))
		{
			this.gmeCySi_A.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5E2E)) as Material;
		}
		else if (this.jss[0].strName == RandomStr.AiVF0Wc6T(0x5EB0))
		{
			this.gmeCySi_A.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5EB6)) as Material;
		}
		else if (this.jss[0].strName == RandomStr.AiVF0Wc6T(0x5F3A))
		{
			this.gmeCySi_A.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5F40)) as Material;
		}
		else if (this.jss[0].strName == RandomStr.AiVF0Wc6T(0x5D76))
		{
			this.gmeCySi_A.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5FC0)) as Material;
		}
		else
		{
			// Fallback material for every name not matched above.
			this.gmeCySi_A.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x604C)) as Material;
		}
		if (this.jss[1].strName == RandomStr.AiVF0Wc6T(0x5DA0))
		{
			this.gmeCySi_B.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5DA6)) as Material;
		}
		else if (this.jss[1].strName == RandomStr.AiVF0Wc6T(0x5E28))
		{
			this.gmeCySi_B.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5E2E)) as Material;
		}
		else if (this.jss[1].strName == RandomStr.AiVF0Wc6T(0x5EB0))
		{
			this.gmeCySi_B.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5EB6)) as Material;
		}
		else if (this.jss[1].strName == RandomStr.AiVF0Wc6T(0x5F3A))
		{
			this.gmeCySi_B.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5F40)) as Material;
		}
		else if (this.jss[1].strName == RandomStr.AiVF0Wc6T(0x5D76))
		{
			this.gmeCySi_B.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5FC0)) as Material;
		}
		else
		{
			this.gmeCySi_B.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x604C)) as Material;
		}
		if (this.jss[2].strName == RandomStr.AiVF0Wc6T(0x5DA0))
		{
			this.gmeCySi_C.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5DA6)) as Material;
		}
		else if (this.jss[2].strName == RandomStr.AiVF0Wc6T(0x5E28))
		{
			this.gmeCySi_C.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5E2E)) as Material;
		}
		else if (this.jss[2].strName == RandomStr.AiVF0Wc6T(0x5EB0))
		{
			this.gmeCySi_C.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5EB6)) as Material;
		}
		else if (this.jss[2].strName == RandomStr.AiVF0Wc6T(0x5F3A))
		{
			this.gmeCySi_C.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5F40)) as Material;
		}
		else if (this.jss[2].strName == RandomStr.AiVF0Wc6T(0x5D76))
		{
			this.gmeCySi_C.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5FC0)) as Material;
		}
		else
		{
			this.gmeCySi_C.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x604C)) as Material;
		}
		if (this.jss[3].strName == RandomStr.AiVF0Wc6T(0x5DA0))
		{
			this.gmeCySi_D.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5DA6)) as Material;
		}
		else if (this.jss[3].strName == RandomStr.AiVF0Wc6T(0x5E28))
		{
			this.gmeCySi_D.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5E2E)) as Material;
		}
		else if (this.jss[3].strName == RandomStr.AiVF0Wc6T(0x5EB0))
		{
			this.gmeCySi_D.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5EB6)) as Material;
		}
		else if (this.jss[3].strName == RandomStr.AiVF0Wc6T(0x5F3A))
		{
			this.gmeCySi_D.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5F40)) as Material;
		}
		else if (this.jss[3].strName == RandomStr.AiVF0Wc6T(0x5D76))
		{
			this.gmeCySi_D.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x5FC0)) as Material;
		}
		else
		{
			this.gmeCySi_D.GetComponent<Renderer>().material = Resources.Load(RandomStr.AiVF0Wc6T(0x604C)) as Material;
		}
		// Disc width grows linearly with R: R = 0.2 gives an x and z scale of 0.006, with a fixed
		// thickness of 0.005.
		this.gmeCyA.transform.localScale = new Vector3(this.jss[0].R * 0.03f, 0.005f, this.jss[0].R * 0.03f);
		this.gmeCyB.transform.localScale = new Vector3(this.jss[1].R * 0.03f, 0.005f, this.jss[1].R * 0.03f);
		this.gmeCyC.transform.localScale = new Vector3(this.jss[2].R * 0.03f, 0.005f, this.jss[2].R * 0.03f);
		this.gmeCyD.transform.localScale = new Vector3(this.jss[3].R * 0.03f, 0.005f, this.jss[3].R * 0.03f);
		// The wire body's x is the midpoint between -0.5 and the post at -0.5 + L: L = 0.5 puts
		// the body at -0.25 and the post at 0. Each wire has its own fixed row height.
		this.gmeCySi_A.transform.localPosition = new Vector3(this.jss[0].L * 0.5f - 0.5f, 0.28f, -0.019f);
		this.gmeCySi_B.transform.localPosition = new Vector3(this.jss[1].L * 0.5f - 0.5f, 0.23f, -0.019f);
		this.gmeCySi_C.transform.localPosition = new Vector3(this.jss[2].L * 0.5f - 0.5f, 0.18f, -0.019f);
		this.gmeCySi_D.transform.localPosition = new Vector3(this.jss[3].L * 0.5f - 0.5f, 0.13f, -0.019f);
		// Length scale is half of L, and thickness scales with R at a sixth of the disc factor: R
		// = 0.2 gives 0.001.
		this.gmeCySi_A.transform.localScale = new Vector3(this.jss[0].R * 0.005f, this.jss[0].L * 0.5f, this.jss[0].R * 0.005f);
		this.gmeCySi_B.transform.localScale = new Vector3(this.jss[1].R * 0.005f, this.jss[1].L * 0.5f, this.jss[1].R * 0.005f);
		this.gmeCySi_C.transform.localScale = new Vector3(this.jss[2].R * 0.005f, this.jss[2].L * 0.5f, this.jss[2].R * 0.005f);
		this.gmeCySi_D.transform.localScale = new Vector3(this.jss[3].R * 0.005f, this.jss[3].L * 0.5f, this.jss[3].R * 0.005f);
		// Each label uses its own prefix key followed by the wire's name.
		this.gmeTextA.GetComponent<Text>().text = RandomStr.AiVF0Wc6T(0x5D8E) + this.jss[0].strName;
		this.gmeTextB.GetComponent<Text>().text = RandomStr.AiVF0Wc6T(0x60CE) + this.jss[1].strName;
		this.gmeTextC.GetComponent<Text>().text = RandomStr.AiVF0Wc6T(0x60D6) + this.jss[2].strName;
		this.gmeTextD.GetComponent<Text>().text = RandomStr.AiVF0Wc6T(0x60DE) + this.jss[3].strName;
		// R and L are written with float.ToString, so the text follows the current culture's
		// number format.
		this.gmeTextA_S.GetComponent<Text>().text = this.jss[0].R.ToString() + RandomStr.AiVF0Wc6T(0x5D96);
		this.gmeTextB_S.GetComponent<Text>().text = this.jss[1].R.ToString() + RandomStr.AiVF0Wc6T(0x5D96);
		this.gmeTextC_S.GetComponent<Text>().text = this.jss[2].R.ToString() + RandomStr.AiVF0Wc6T(0x5D96);
		this.gmeTextD_S.GetComponent<Text>().text = this.jss[3].R.ToString() + RandomStr.AiVF0Wc6T(0x5D96);
		this.gmeTextA_L.GetComponent<Text>().text = this.jss[0].L.ToString() + RandomStr.AiVF0Wc6T(0x51F0);
		this.gmeTextB_L.GetComponent<Text>().text = this.jss[1].L.ToString() + RandomStr.AiVF0Wc6T(0x51F0);
		this.gmeTextC_L.GetComponent<Text>().text = this.jss[2].L.ToString() + RandomStr.AiVF0Wc6T(0x51F0);
		this.gmeTextD_L.GetComponent<Text>().text = this.jss[3].L.ToString() + RandomStr.AiVF0Wc6T(0x51F0);
		// x tracks L directly, and the y values are fixed offsets for the four rows.
		this.gmeTextA_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.jss[0].L, -0.02385944f);
		this.gmeTextB_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.jss[1].L, -0.07389568f);
		this.gmeTextC_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.jss[2].L, -0.1231259f);
		this.gmeTextD_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.jss[3].L, -0.1739682f);
		// Posts sit at the far end of each wire, at the same row heights as the bodies but
		// slightly further forward in z.
		this.gmeJieXianZhu001.transform.localPosition = new Vector3(-0.5f + this.jss[0].L, 0.28f, -0.0215f);
		this.gmeJieXianZhu003.transform.localPosition = new Vector3(-0.5f + this.jss[1].L, 0.23f, -0.0215f);
		this.gmeJieXianZhu005.transform.localPosition = new Vector3(-0.5f + this.jss[2].L, 0.18f, -0.0215f);
		this.gmeJieXianZhu007.transform.localPosition = new Vector3(-0.5f + this.jss[3].L, 0.13f, -0.0215f);
		// Both r and value get the same figure. For example, P = 1.65E-08, L = 1 and R = 0.2 give
		// an area of about 3.1416E-08 and a resistance of about 0.525.
		this.cells[0].r = this.jss[0].getResistance();
		this.cells[0].value = this.cells[0].r;
		this.cells[1].r = this.jss[1].getResistance();
		this.cells[1].value = this.cells[1].r;
		this.cells[2].r = this.jss[2].getResistance();
		this.cells[2].value = this.cells[2].r;
		this.cells[3].r = this.jss[3].getResistance();
		this.cells[3].value = this.cells[3].r;
	}

    //使用特性方法，禁止内联
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
    }

    // 显示属性
    //使用特性方法，禁止内联
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet set1;
        // Clearing first keeps the sets from piling up each time the panel opens;
        // ApplyPropertyPanel depends on this list holding exactly the 13 sets added here, in this
        // order.
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 230f);
        Lab3D.propertySets.Clear();
        Lab3D.isPropertySetsFormHasInitButton = true;
        set1 = new PropertySet();
        // Set 0 is the device's display name, which cannot be left empty.
        set1.strName = RandomStr.AiVF0Wc6T(0x50D8);
        set1.strEnd = string.Empty;
        set1.strType = RandomStr.AiVF0Wc6T(0x1C60);
        set1.strPlaceholder = string.Empty;
        set1.strProperty = this.labObj.showName;
        set1.isStrCannotEmpty = true;
        set1.isNameOrder = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x60E6);
        set1.strEnd = string.Empty;
        set1.strType = RandomStr.AiVF0Wc6T(0x1CA4);
        set1.strPlaceholder = string.Empty;
        // The dropdown offers eleven of the twelve table keys in the same order as DaoDianLv.Init;
        // the key at table index 7 is not offered, so a user cannot choose it here.
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5DA0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5EB0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5E28));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60F8));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5F3A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60FE));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6104));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D76));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D6E));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x610A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6114));
        // The init values match the InitCircuit defaults for this wire; keep both places in step
        // when changing either.
        set1.isCanInit = true;
        set1.strInitProperty = RandomStr.AiVF0Wc6T(0x5D6E);
        set1.strProperty = this.jss[0].strName;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        // R field for wire 0, followed by its L field; each wire contributes a name, an R and an L
        // set, in that order.
        set1.strName = RandomStr.AiVF0Wc6T(0x611E);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x6130);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        set1.fInitProperty = 0.2f;
        set1.fProperty = this.jss[0].R;
        set1.isStrCannotEmpty = true;
        // Diameter asks for a range above 0 up to 1, since at 0 diameter getResistance divides by
        // zero. Length asks for 0 to 1 with both ends included.
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = false;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        // L allows 0 itself: getResistance then returns 0, and the body's length scale is 0.
        set1.strName = RandomStr.AiVF0Wc6T(0x6138);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x525C);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        set1.fInitProperty = 0.5f;
        set1.fProperty = this.jss[0].L;
        set1.isStrCannotEmpty = true;
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = true;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        // Wires 1 to 3 repeat the same three-set pattern; only the label keys, the current values
        // and the init values differ.
        set1.strName = RandomStr.AiVF0Wc6T(0x614A);
        set1.strEnd = string.Empty;
        set1.strType = RandomStr.AiVF0Wc6T(0x1CA4);
        set1.strPlaceholder = string.Empty;
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5DA0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5EB0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5E28));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60F8));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5F3A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60FE));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6104));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D76));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D6E));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x610A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6114));
        set1.isCanInit = true;
        set1.strInitProperty = RandomStr.AiVF0Wc6T(0x5D6E);
        set1.strProperty = this.jss[1].strName;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x615C);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x6130);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        set1.fInitProperty = 0.2f;
        set1.fProperty = this.jss[1].R;
        set1.isStrCannotEmpty = true;
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = false;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x616E);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x525C);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        // Wire 1's initial length is 1, matching its InitCircuit default, while the other wires
        // use 0.5.
        set1.fInitProperty = 1f;
        set1.fProperty = this.jss[1].L;
        set1.isStrCannotEmpty = true;
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = true;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x6180);
        set1.strEnd = string.Empty;
        set1.strType = RandomStr.AiVF0Wc6T(0x1CA4);
        set1.strPlaceholder = string.Empty;
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5DA0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5EB0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5E28));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60F8));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5F3A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60FE));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6104));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D76));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D6E));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x610A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6114));
        set1.isCanInit = true;
        set1.strInitProperty = RandomStr.AiVF0Wc6T(0x5D6E);
        set1.strProperty = this.jss[2].strName;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x6192);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x6130);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        // Wire 2's initial R is 0.4, matching its InitCircuit default.
        set1.fInitProperty = 0.4f;
        set1.fProperty = this.jss[2].R;
        set1.isStrCannotEmpty = true;
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = false;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x61A4);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x525C);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        set1.fInitProperty = 0.5f;
        set1.fProperty = this.jss[2].L;
        set1.isStrCannotEmpty = true;
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = true;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x61B6);
        set1.strEnd = string.Empty;
        set1.strType = RandomStr.AiVF0Wc6T(0x1CA4);
        set1.strPlaceholder = string.Empty;
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5DA0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5EB0));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5E28));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60F8));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5F3A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x60FE));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6104));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D76));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x5D6E));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x610A));
        set1.dropdownLists.Add(RandomStr.AiVF0Wc6T(0x6114));
        set1.isCanInit = true;
        // Wire 3's initial name uses a different key from wires 0 to 2, matching InitCircuit.
        set1.strInitProperty = RandomStr.AiVF0Wc6T(0x5D76);
        set1.strProperty = this.jss[3].strName;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x61C8);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x6130);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        set1.fInitProperty = 0.2f;
        set1.fProperty = this.jss[3].R;
        set1.isStrCannotEmpty = true;
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = false;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
        set1 = new PropertySet();
        set1.strName = RandomStr.AiVF0Wc6T(0x61DA);
        set1.strEnd = RandomStr.AiVF0Wc6T(0x525C);
        set1.strType = RandomStr.AiVF0Wc6T(0x1C70);
        set1.strPlaceholder = string.Empty;
        set1.isCanInit = true;
        set1.fInitProperty = 0.5f;
        set1.fProperty = this.jss[3].L;
        set1.isStrCannotEmpty = true;
        set1.isdMinMax = true;
        set1.dmin = 0.0;
        set1.isdminInclude = true;
        set1.dmax = 1.0;
        set1.isdmaxInclude = true;
        Lab3D.propertySets.Add(set1);
    }

    //使用特性方法，禁止内联
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // Reads the sets back purely by position: display name, then name, R and L for each wire.
        // Any change to the order in SetPropertyPanel shifts every index here.
        int num = 0;
        this.labObj.showName = Lab3D.propertySets[num++].strProperty;
        this.jss[0].strName = Lab3D.propertySets[num++].strProperty;
        this.jss[0].R = Lab3D.propertySets[num++].fProperty;
        this.jss[0].L = Lab3D.propertySets[num++].fProperty;
        this.jss[1].strName = Lab3D.propertySets[num++].strProperty;
        this.jss[1].R = Lab3D.propertySets[num++].fProperty;
        this.jss[1].L = Lab3D.propertySets[num++].fProperty;
        this.jss[2].strName = Lab3D.propertySets[num++].strProperty;
        this.jss[2].R = Lab3D.propertySets[num++].fProperty;
        this.jss[2].L = Lab3D.propertySets[num++].fProperty;
        this.jss[3].strName = Lab3D.propertySets[num++].strProperty;
        this.jss[3].R = Lab3D.propertySets[num++].fProperty;
        this.jss[3].L = Lab3D.propertySets[num++].fProperty;
        // Writes the new values back into the persisted lists with the same layout that
        // InitCircuit created and Start reads.
        this.labObj.floatDates[0] = this.jss[0].R;
        this.labObj.floatDates[1] = this.jss[0].L;
        this.labObj.floatDates[2] = this.jss[1].R;
        this.labObj.floatDates[3] = this.jss[1].L;
        this.labObj.floatDates[4] = this.jss[2].R;
        this.labObj.floatDates[5] = this.jss[2].L;
        this.labObj.floatDates[6] = this.jss[3].R;
        this.labObj.floatDates[7] = this.jss[3].L;
        this.labObj.strDates[0] = this.jss[0].strName;
        this.labObj.strDates[1] = this.jss[1].strName;
        this.labObj.strDates[2] = this.jss[2].strName;
        this.labObj.strDates[3] = this.jss[3].strName;
        // Names may have changed, so P is refreshed before the resistances are recomputed.
        this.jss[0].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[0].strName);
        this.jss[1].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[1].strName);
        this.jss[2].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[2].strName);
        this.jss[3].P = _DianZu_DianZuSiShiYanBan_S.DaoDianLv.getPByName(this.jss[3].strName);
        // Recomputes the model and cell resistances from the new values before the circuit is
        // flagged below.
        this.UpdateAllWire();
        // Sets the shared circuit's hasChanged flag once every cell already holds its new
        // resistance.
        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// Static parallel arrays pairing twelve names with twelve P values; one copy is shared by
    /// every instance of this device.
    /// </summary>
    private static class DaoDianLv
    {
        private static string[] strName = new string[12];
        private static float[] fP = new float[12];

        //使用特性方法，禁止内联
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float getPByName(object sName)
        {
            // Linear scan over the twelve slots that returns the first match, so a duplicate name
            // would always resolve to its earlier index.
            for (int i = 0; i < 12; i++)
            {
                // The cast throws InvalidCastException for a non-string argument. The string ==
                // compares by value.
                if (_DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[i] == ((string) sName))
                {
                    return _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[i];
                }
            }
            // An unknown name gives P = 0, which makes getResistance return 0 for any R above 0.
            return 0f;
        }

        //使用特性方法，禁止内联
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init()
        {
            // Index i of strName pairs with index i of fP below; reordering one array without the
            // other mismatches every lookup.
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[0] = RandomStr.AiVF0Wc6T(0x5DA0);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[1] = RandomStr.AiVF0Wc6T(0x5EB0);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[2] = RandomStr.AiVF0Wc6T(0x5E28);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[3] = RandomStr.AiVF0Wc6T(0x60F8);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[4] = RandomStr.AiVF0Wc6T(0x5F3A);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[5] = RandomStr.AiVF0Wc6T(0x60FE);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[6] = RandomStr.AiVF0Wc6T(0x6104);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[7] = RandomStr.AiVF0Wc6T(0x61EC);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[8] = RandomStr.AiVF0Wc6T(0x5D76);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[9] = RandomStr.AiVF0Wc6T(0x5D6E);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[10] = RandomStr.AiVF0Wc6T(0x610A);
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.strName[11] = RandomStr.AiVF0Wc6T(0x6114);
            // Lookups return these values unchanged, and getResistance multiplies them directly by
            // L.
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[0] = 1.65E-08f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[1] = 1.75E-08f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[2] = 2.4E-08f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[3] = 2.83E-08f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[4] = 5.48E-08f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[5] = 9.78E-08f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[6] = 2.22E-07f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[7] = 9.6E-07f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[8] = 4.4E-07f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[9] = 1E-06f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[10] = 1.4E-06f;
            _DianZu_DianZuSiShiYanBan_S.DaoDianLv.fP[11] = 1.6E-06f;
        }
    }

    /// <summary>
    /// One wire: a name, the P cached from that name, and the L and R set by the user. Only
    /// getResistance combines them.
    /// </summary>
    private class Jss
    {
        public string strName;
        /// <summary>
        /// Not recomputed automatically; every place that changes strName calls getPByName again.
        /// </summary>
        public float P;
        public float L;
        public float R;

        //使用特性方法，禁止内联
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float getResistance()
        {
            // Treats R as a diameter in millimetres: R * 0.5 gives the radius, and * 0.001 turns
            // it into metres. It then returns P * L / (π r²). Example: P = 1E-06, L = 0.5, R =
            // 0.2 gives r = 1E-04 and r² = 1E-08, so 5E-07 / 3.1416E-08 ≈ 15.92. Float division
            // does not throw. R = 0 gives positive infinity, and R = 0 together with P * L = 0
            // gives NaN.
            return ((this.P * this.L) / (3.1415927f * Mathf.Pow((this.R * 0.5f) * 0.001f, 2f)));
        }
    }
}
