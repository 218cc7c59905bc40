using System.Collections.Generic; 
using UnityEngine;

//属性设置对话框【血统继承数据】
public class PropertySet
{
	public const string Double = Lab3D.strPropertyDefaultType_Double;
	public const string Str = Lab3D.strPropertyDefaultType_Input_String;

	/// <summary>
	/// One instance describes one editable property; each typed value has a paired initial value,
	/// and strType decides which pair matters.
	/// </summary>
	public string strName; //属性名称，这个是被修改对象的属性
	public string strEnd; //属性后缀
	public string strCenter; //属性连接中间量
	public string strType; //属性类型 "string"、"float"、"double"、"int"、"bool"、"Color 颜色" 、"UIpicker 下拉选择项"
	public string strPlaceholder; //属性为"string"、"int"、"float类型时候，对话框的输入暗文

	public bool isEnable; //标记是否可用，不可用则其他属性就废掉	
    public bool isCanInit; //属性是否可以初始化【影响onReset函数功能】

    public string strProperty; //属性值
    public string strInitProperty; //属性值初值

    public double dProperty; //属性为"double|float"类型,属性值
    public double dInitProperty; //属性为"double|float"类型,属性值的初值

    public float fProperty; //属性为"float类型,属性值
    public float fInitProperty; //属性为"float类型,属性值的初值

    public int iProperty; //属性为"int"类型,属性值
    public int iInitProperty; //属性为"int"类型,属性值的初值

    public bool bProperty; //属性为"bool"类型,属性值
    public bool bInitProperty; //属性为"bool"类型,属性值的初值

    public Color colProperty; //属性为"Color"类型,属性值
    public Color colInitProperty; //属性为"Color"类型,属性值的初值

    public List<string> dropdownLists = new List<string>(); //属性strType = "UIpicker 下拉选择项" 类型时候，选择显示的内容列表

	public bool isStrCannotEmpty; //属性为"string"类型,是否在对话框里面可以为空的，true时候不可以空，false时候可以空
    
    public bool isNameOrder; //子物体"name"属性排次序时候使用：标志是否是这个属性，是否是用来排次序的！true时候表明是命名排次序，不用命名排次序false.
    
    /// <summary>
    /// dmin and dmax only take effect when isdMinMax is true, and they bound what the user types,
    /// not the stored value.
    /// </summary>
    public bool isdMinMax; //属性为"double|float"类型,是否指定最大最小值范围，这里的范围只是限制用户输入范围

    public double dmin; //属性为"double|float"类型,指定用户错误输入过小后，使用的最小值
    /// <summary>
    /// The two include flags choose a closed or open end for the shown range, e.g. [0, 1) when only
    /// the minimum is included.
    /// </summary>
    public bool isdminInclude; //是否包含最小值【即在对话框里面后面会带上"["或者"("或者"(1, 2)"的增量】

    public double dmax; //属性为"double|float"类型,指定用户错误输入过大后，使用的最大值
    public bool isdmaxInclude; //是否包含最大值【即在对话框里面后面会带上"]"或者")"或者"(1, 2)"的增量】
}
