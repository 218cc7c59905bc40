/// <summary>
/// 属性对话框共用的常量字符串
/// </summary>
public static class CSTR
{
	public const string strGR_1 = "|";              //分隔符：strEnd里最后一个之后是单位
	public const string strDEFAULTS_SELECT = "#";   //strEnd以它开头时显示滑块的数值
	public const string strObjCanvasTopLayer = "CanvasTopLayer";

	//名称会用在变量表达式里，所以不能以数字开头，不能含运算符
	public static readonly string[] strsNAME_INVALID_STARTS = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "_" };
	/// <summary>
	/// Besides the operators, the space, comma, double quote and dot are barred; the dot also joins
	/// an object's show name to its variable name, as in ChangeBanjing.strEnd.
	/// </summary>
	public static readonly string[] strsNAME_INVALID_CHARACTERS = { "+", "-", "*", "/", "^", "(", ")", "=", "<", ">", "!", "&", ",", ".", " ", "\"" };
}
