/*
 * Keeps user variables (BLs, values held as text) and programs (CXs, one string per line) in
 * static lists, saves and loads them, and interprets a program on request. runcx and runcx_button
 * pass the lines to Run, which tokenizes them into one list ending in an End token and walks it by
 * recursive descent through Statement, Expression, Binary, Power and Unary, all sharing the cursor
 * fields tokens and pos. Parsing and running happen in one pass; a false _if branch is still
 * parsed but, with exec false, assigns nothing. The first error throws a ProgramError, which Run
 * records in hasError, errortype and errorhs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace LabExperiment.Logic
{
    /// <summary>
    /// 用户变量（BLs）与用户程序（CXs）。
    /// 程序每行一句：变量=表达式；_if(条件){ ... } 可跨行；表达式有 + - * / % ^、比较、&amp;&amp; || !、括号和函数。
    /// 变量名可含对象显示名和分隔符（如 "球1.x"），写入对象的变量会把值放入 strValue_tmp 并向对象发 WriteBLToObj。
    /// </summary>
    public class LabProgram
    {
        /// <summary>
        /// Everything here is static; the protected constructor still lets the global LabProgram
        /// class at the end of this file derive from it, while no one can create an instance
        /// directly.
        /// </summary>
        protected LabProgram() { }

        /// <summary>只读（输出）变量的类型</summary>
        public const string BL_R = "R";

        /// <summary>
        /// One user variable. Its value stays text: Unary parses strValue when the variable is
        /// read, and Assign writes it back with ToString, so a value such as "abc" only fails when
        /// a program reads it.
        /// </summary>
        public class BL
        {
            public string name = string.Empty;
            public string strType = string.Empty;
            public string strNote = string.Empty;
            public string strInitValue = string.Empty;
            public string strValue = string.Empty;
            public double dLabTime;
        }

        /// <summary>
        /// One program, one string per source line; the index into cxs is the line number that
        /// errorhs reports.
        /// </summary>
        public class CX
        {
            public List<string> cxs = new List<string>();
        }

        /// <summary>
        /// Init puts the time variable t at index 0. Lookups by name stop at the first match, so a
        /// later duplicate name is never reached by NameToIndex.
        /// </summary>
        public static List<BL> BLs = new List<BL>();
        public static List<CX> CXs = new List<CX>();
        public static List<string> strCXs_tmp = new List<string>();
        public static string strValue_tmp = string.Empty;   // 写给对象的值（WriteBLToObj 读取）

        /// <summary>
        /// Run sets this on an error; within this class only Init and Load clear it, so a later
        /// successful run leaves an earlier error flagged.
        /// </summary>
        public static bool hasError;
        public static int errortype;   // 2 记号错 5 变量无值 30 公式为空 31 缺少 '}'
        public static int errorhs;     // 出错的行号（从0起）

        /// <summary>清空变量和程序，只留时间变量 BLs[0] 与空程序 CXs[0]。</summary>
        public static void Init()
        {
            BLs.Clear();
            BL bl = new BL();
            // Only name, note and values are filled; strType stays empty for t.
            bl.name = "t";
            bl.strNote = "时间";
            bl.strInitValue = "0";
            bl.strValue = "0";
            BLs.Add(bl);

            CXs.Clear();
            // Load also guarantees at least one program, so CXs[0] can be indexed after either
            // call.
            CXs.Add(new CX());

            strCXs_tmp.Clear();
            strCXs_tmp.Add(string.Empty);
            strValue_tmp = string.Empty;

            hasError = false;
            errortype = 0;
            errorhs = 0;
        }

        /// <summary>
        /// Restores every value to its initial text. An empty strInitValue gives an empty value,
        /// which Unary rejects with error 5 the first time a program reads it.
        /// </summary>
        public static void Init_BLs_Value()
        {
            foreach (BL bl in BLs)
                bl.strValue = bl.strInitValue;
        }

        /// <summary>
        /// Zeroes dLabTime on every variable; Save does not write this field, so it is not kept in
        /// a file either.
        /// </summary>
        public static void Init_BLs_dLabTime()
        {
            foreach (BL bl in BLs)
                bl.dLabTime = 0;
        }

        /// <summary>
        /// Linear search with ordinal, case-sensitive comparison: "T" does not find "t". Returns
        /// the first match, or -1 when the name is absent.
        /// </summary>
        public static int NameToIndex(string name)
        {
            for (int i = 0; i < BLs.Count; i++)
            {
                if (BLs[i].name == name)
                    return i;
            }
            return -1;
        }

        /// <summary>用户变量名是否可用；不可用时弹出提示框，焦点回到 inputField。</summary>
        public static bool IsBL(string strName, InputField inputField)
        {
            string strWhy = null;
            // The checks run in order and the first one that fails sets the reason: "1a" fails the
            // digit rule, "a b" the character rule, "sin" the keyword rule because it is a key of
            // functions. "x.y", "_a" and "a:b" pass, since '.', '_' and ':' are not in the
            // forbidden set and only a leading '.' is refused.
            if (strName.Trim() == string.Empty)
                strWhy = "The variable name is empty.";
            else if (char.IsDigit(strName[0]) || strName[0] == '.')
                strWhy = "The variable name " + strName + " must not begin with a digit.";
            else if (strName.IndexOfAny(" \t+-*/%^=<>!&|(){},;\"'#".ToCharArray()) != -1)
                strWhy = "The variable name " + strName + " must not contain spaces or operators.";
            else if (strName == "_if" || strName == "PI" || functions.ContainsKey(strName))
                strWhy = "The variable name " + strName + " is a keyword.";

            if (strWhy == null)
                return true;

            // The reason text is English and is shown before false is returned, so callers only
            // have to check the result.
            Lab3D.ShowMessageBox("Program", strWhy, 0, inputField);
            return false;
        }

        /// <summary>对象改名后，改它的变量名和程序中对这些变量的引用。</summary>
        public static void Change_Name_In_BLs(string strOldName, string strNewName)
        {
            // Nothing to do when the name is unchanged; an empty old name would also match no
            // variable, because IsOwnedBy refuses an empty display name.
            if (strOldName == strNewName || strOldName == string.Empty)
                return;

            foreach (BL bl in BLs)
            {
                if (!IsOwnedBy(bl.name, strOldName))
                    continue;
                // Keeps the separator and sub-name: old "球1", new "球2" and variable "球1.x" give
                // "球2.x".
                string strNewBL = strNewName + bl.name.Substring(strOldName.Length);
                foreach (CX cx in CXs)
                {
                    for (int i = 0; i < cx.cxs.Count; i++)
                        cx.cxs[i] = cx.cxs[i].Replace(bl.name, strNewBL);
                }
                // The name changes only after the programs are rewritten, because the replacement
                // searches for the old name.
                bl.name = strNewBL;
            }
        }

        // 变量名 = 显示名 + 分隔符（非字母数字）+ 子名
        static bool IsOwnedBy(string strBLName, string strShowName)
        {
            // "球1.x" is owned by "球1" because '.' follows the prefix; "球10" is not, because '0' is
            // a digit; "球1" itself is not, because the variable name must be longer than the
            // display name.
            return strShowName != string.Empty && strBLName.Length > strShowName.Length
                && strBLName.StartsWith(strShowName) && !char.IsLetterOrDigit(strBLName[strShowName.Length]);
        }

        // 拥有该变量的对象在 Lab3D.labObjs 中的序号（显示名最长者），没有为 -1
        static int FindOwner(string strBLName)
        {
            // Several objects can own one name: with display names "a" and "a.b", the variable
            // "a.b.x" passes IsOwnedBy for both, and the longer "a.b" wins. Null entries and null
            // display names are skipped.
            int owner = -1;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                var labObj = Lab3D.labObjs[i];
                if (labObj != null && labObj.showName != null && IsOwnedBy(strBLName, labObj.showName)
                    && (owner == -1 || labObj.showName.Length > Lab3D.labObjs[owner].showName.Length))
                    owner = i;
            }
            return owner;
        }

        #region 文件
        /// <summary>保存用户变量（对象自己建的变量除外，对象载入后会重建它们）和程序。载入时同名变量被替换。</summary>
        public static void Save(BinaryWriter bw)
        {
            // Ownership is judged against Lab3D.labObjs as it is at save time, so the same
            // variable may be written or skipped depending on which objects exist then.
            List<BL> bls = new List<BL>();
            for (int i = 0; i < BLs.Count; i++)
            {
                if (FindOwner(BLs[i].name) == -1)
                    bls.Add(BLs[i]);
            }
            // File layout: variable count, then five strings per variable (dLabTime is not
            // written), then program count, and per program its line count and lines. Load reads
            // in exactly this order.
            bw.Write(bls.Count);
            foreach (BL bl in bls)
            {
                bw.Write(bl.name);
                bw.Write(bl.strType);
                bw.Write(bl.strNote);
                bw.Write(bl.strInitValue);
                bw.Write(bl.strValue);
            }

            bw.Write(CXs.Count);
            foreach (CX cx in CXs)
            {
                bw.Write(cx.cxs.Count);
                foreach (string s in cx.cxs)
                    bw.Write(s);
            }
        }

        public static void Load(BinaryReader br)
        {
            // An empty list gets t first, so a file that lacks t still leaves it at index 0.
            if (BLs.Count == 0)
                Init();

            int n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                BL bl = new BL();
                bl.name = br.ReadString();
                bl.strType = br.ReadString();
                bl.strNote = br.ReadString();
                bl.strInitValue = br.ReadString();
                bl.strValue = br.ReadString();
                // Variables are merged: a loaded name that already exists replaces that entry in
                // place, including t, and a new name is appended.
                int index = NameToIndex(bl.name);
                if (index == -1)
                    BLs.Add(bl);
                else
                    BLs[index] = bl;
            }

            // Programs, unlike variables, are replaced as a whole.
            CXs.Clear();
            n = br.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                CX cx = new CX();
                int m = br.ReadInt32();
                for (int j = 0; j < m; j++)
                    cx.cxs.Add(br.ReadString());
                CXs.Add(cx);
            }
            // A file holding zero programs still leaves one empty program.
            if (CXs.Count == 0)
                CXs.Add(new CX());
            // The error flag is cleared, but errortype and errorhs keep their old values.
            hasError = false;
        }
        #endregion

        #region 运行
        /// <summary>运行第 i 个程序。成功返回 1；出错返回 0，并设 hasError、errortype、errorhs。</summary>
        public static int runcx(int i)
        {
            // An index outside CXs counts as success and returns 1 without touching the error
            // fields.
            if (i < 0 || i >= CXs.Count)
                return 1;
            return Run(CXs[i].cxs);
        }

        /// <summary>运行按钮的程序，返回值同 runcx。</summary>
        public static int runcx_button(List<string> cxs)
        {
            // A null line list likewise counts as success.
            if (cxs == null)
                return 1;
            return Run(cxs);
        }

        /// <summary>
        /// Carries an error code and a 0-based line. It is thrown anywhere in tokenizing or parsing
        /// and caught only in Run, so the first error ends the whole run; assignments made before
        /// it remain.
        /// </summary>
        class ProgramError : Exception
        {
            public int type, line;
            public ProgramError(int type, int line) { this.type = type; this.line = line; }
        }

        /// <summary>
        /// End appears once, as the last token, so Peek can stop there instead of indexing past the
        /// list.
        /// </summary>
        enum T { Num, Name, Op, End }

        /// <summary>
        /// s holds the text of Name and Op tokens, v the value of Num tokens, and line the source
        /// line used in error reports.
        /// </summary>
        struct Token
        {
            public T t;
            public string s;
            public double v;
            public int line;
        }

        /// <summary>
        /// Arguments arrive as an array whose length comes from functionArgs. The trigonometric
        /// functions work in radians, as Math does. rand ignores its array. IsBL refuses all of
        /// these names as user variable names.
        /// </summary>
        static readonly Dictionary<string, Func<double[], double>> functions = new Dictionary<string, Func<double[], double>>
        {
            { "sin", a => Math.Sin(a[0]) }, { "cos", a => Math.Cos(a[0]) }, { "tan", a => Math.Tan(a[0]) },
            { "asin", a => Math.Asin(a[0]) }, { "acos", a => Math.Acos(a[0]) }, { "atan", a => Math.Atan(a[0]) },
            { "atan2", a => Math.Atan2(a[0], a[1]) }, { "sqrt", a => Math.Sqrt(a[0]) }, { "abs", a => Math.Abs(a[0]) },
            { "exp", a => Math.Exp(a[0]) }, { "ln", a => Math.Log(a[0]) }, { "log", a => Math.Log10(a[0]) },
            { "pow", a => Math.Pow(a[0], a[1]) }, { "min", a => Math.Min(a[0], a[1]) }, { "max", a => Math.Max(a[0], a[1]) },
            { "floor", a => Math.Floor(a[0]) }, { "ceil", a => Math.Ceiling(a[0]) }, { "round", a => Math.Round(a[0]) },
            { "sign", a => Math.Sign(a[0]) }, { "rand", a => UnityEngine.Random.value },
        };
        /// <summary>
        /// A name missing here takes one argument. rand takes none, so "rand()" parses as the name,
        /// "(", no arguments, then ")".
        /// </summary>
        static readonly Dictionary<string, int> functionArgs = new Dictionary<string, int>
        {
            { "atan2", 2 }, { "pow", 2 }, { "min", 2 }, { "max", 2 }, { "rand", 0 },
        };

        /// <summary>
        /// The shared parse cursor: tokens is the current token list and pos the index of the next
        /// token. Run resets both before each program.
        /// </summary>
        static List<Token> tokens;
        static int pos;

        static int Run(List<string> cxs)
        {
            try
            {
                // The whole program is tokenized first, so a bad character on any line gives error
                // 2 before a single statement runs.
                tokens = Tokenize(cxs);
                pos = 0;
                while (Peek().t != T.End)
                {
                    // A '}' at top level has no matching '{'; Statement would read it as an
                    // unknown token, so it is caught here as error 2 on its own line.
                    if (IsOp("}"))
                        throw new ProgramError(2, Peek().line);
                    Statement(true);
                }
                // Success returns 1 and leaves hasError as it was.
                return 1;
            }
            catch (ProgramError e)
            {
                hasError = true;
                errortype = e.type;
                errorhs = e.line;
                return 0;
            }
        }

        /// <summary>
        /// '.' and ':' count as name characters, so an unknown "a.b" becomes one Name token rather
        /// than three.
        /// </summary>
        static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == ':';
        }

        static List<Token> Tokenize(List<string> lines)
        {
            List<Token> list = new List<Token>();
            for (int line = 0; line < lines.Count; line++)
            {
                // A null line is read as empty. Lines are tokenized separately, but every token
                // keeps its line, so statements may still span lines.
                string s = lines[line] ?? string.Empty;
                int p = 0;
                while (p < s.Length)
                {
                    char c = s[p];
                    if (char.IsWhiteSpace(c)) { p++; continue; }
                    Token tk = new Token();
                    tk.line = line;

                    // 变量名可含任意字符，先取最长的已有变量名
                    int len = 0;
                    // Picks the longest known variable that starts at p. The match is accepted
                    // when the line ends after it, the next character is not a name character, or
                    // the variable's own last character is not one. With variables "a" and "ab",
                    // "ab=1" rejects "a", because 'b' follows it, and takes "ab".
                    foreach (BL bl in BLs)
                    {
                        if (bl.name.Length > len && string.CompareOrdinal(s, p, bl.name, 0, bl.name.Length) == 0
                            && (p + bl.name.Length == s.Length || !IsNameChar(s[p + bl.name.Length]) || !IsNameChar(bl.name[bl.name.Length - 1])))
                            len = bl.name.Length;
                    }
                    // Numbers are read only when no variable matched. The exponent is consumed
                    // only when a digit follows: "1.5e-3" gives 0.0015, while "2e" gives the
                    // number 2 and then the name "e".
                    if (len == 0 && (char.IsDigit(c) || c == '.'))
                    {
                        int q = p;
                        while (q < s.Length && (char.IsDigit(s[q]) || s[q] == '.')) q++;
                        if (q < s.Length && (s[q] == 'e' || s[q] == 'E'))
                        {
                            int r = q + 1;
                            if (r < s.Length && (s[r] == '+' || s[r] == '-')) r++;
                            if (r < s.Length && char.IsDigit(s[r]))
                            {
                                q = r;
                                while (q < s.Length && char.IsDigit(s[q])) q++;
                            }
                        }
                        // InvariantCulture makes '.' the decimal point on any system locale; text
                        // like "1.2.3" fails to parse and gives error 2.
                        if (!double.TryParse(s.Substring(p, q - p), System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.InvariantCulture, out tk.v))
                            throw new ProgramError(2, line);
                        tk.t = T.Num;
                        p = q;
                    }
                    else if (len > 0 || IsNameChar(c))
                    {
                        // An unknown name is read greedily over name characters, so "sin(x)"
                        // yields "sin", then "(".
                        if (len == 0)
                            while (p + len < s.Length && IsNameChar(s[p + len])) len++;
                        tk.t = T.Name;
                        tk.s = s.Substring(p, len);
                        p += len;
                    }
                    else
                    {
                        // Two-character operators are tried first, so "<=" is one token while "<
                        // =" is two. Any other character, such as a lone '&' or '#', gives error
                        // 2.
                        string two = p + 1 < s.Length ? s.Substring(p, 2) : string.Empty;
                        tk.t = T.Op;
                        if (two == "==" || two == "!=" || two == "<=" || two == ">=" || two == "&&" || two == "||")
                            tk.s = two;
                        else if ("+-*/%^<>=!(){},;".IndexOf(c) != -1)
                            tk.s = c.ToString();
                        else
                            throw new ProgramError(2, line);
                        p += tk.s.Length;
                    }
                    list.Add(tk);
                }
            }
            // The End token carries the last line (0 for an empty program), so errors met at the
            // end report that line.
            Token end = new Token();
            end.t = T.End;
            end.line = lines.Count > 0 ? lines.Count - 1 : 0;
            list.Add(end);
            return list;
        }

        static Token Peek() { return tokens[pos]; }
        static Token Next() { return tokens[pos++]; }
        /// <summary>
        /// Checks the token type as well, so only an operator token can match.
        /// </summary>
        static bool IsOp(string op) { return tokens[pos].t == T.Op && tokens[pos].s == op; }

        /// <summary>
        /// A mismatch reports the line of the token actually found, not of the one expected.
        /// </summary>
        static void Expect(string op)
        {
            if (!IsOp(op))
                throw new ProgramError(2, Peek().line);
            pos++;
        }

        // 一句：_if(条件) 句或块 | { 句... } | 变量=表达式 | ;
        static void Statement(bool exec)
        {
            // With exec false the statement is only parsed, so the syntax of a skipped branch is
            // still checked.
            Token tk = Peek();
            if (IsOp(";"))
            {
                pos++;
            }
            else if (IsOp("{"))
            {
                // An unclosed block reaches End and gives error 31 on the line of its '{'.
                pos++;
                while (!IsOp("}"))
                {
                    if (Peek().t == T.End)
                        throw new ProgramError(31, tk.line);
                    Statement(exec);
                }
                pos++;
            }
            else if (tk.t == T.Name && tk.s == "_if")
            {
                // There is no else. With x = 0, "_if(x>1) y=2" evaluates the condition to 0 and
                // parses y=2 without assigning. Because exec && cond is passed down, nothing
                // inside a skipped branch runs, even under a true inner condition.
                pos++;
                Expect("(");
                double cond = Expression(exec);
                Expect(")");
                // "_if(x)" with nothing after it gives error 31 on the _if line.
                if (Peek().t == T.End)
                    throw new ProgramError(31, tk.line);
                Statement(exec && cond != 0);
            }
            else if (tk.t == T.Name)
            {
                // "=" is required, so "x==1" fails at the "==" token with error 2. No terminator
                // is needed: "a=1 b=2" is two statements, because the expression stops at the Name
                // b.
                pos++;
                Expect("=");
                double v = Expression(exec);
                if (exec)
                    Assign(tk, v);
            }
            else
            {
                throw new ProgramError(2, tk.line);
            }
        }

        /// <summary>
        /// Programs cannot create variables; assigning to a missing name is error 5.
        /// </summary>
        static void Assign(Token tk, double v)
        {
            int index = NameToIndex(tk.s);
            if (index == -1)
                throw new ProgramError(5, tk.line);
            // ToString and the TryParse in Unary both use the current culture.
            BLs[index].strValue = v.ToString();

            int iOwner = FindOwner(tk.s);
            var owner = iOwner == -1 ? null : Lab3D.labObjs[iOwner];
            if (owner != null && owner.gmeObj != null)
            {
                strValue_tmp = BLs[index].strValue;
                // The sub-name drops the display name and one separator character: owner "球1" and
                // variable "球1.x" give "x". strValue_tmp is set first, since the receiver reads
                // it; with DontRequireReceiver a missing handler is not an error.
                owner.gmeObj.SendMessage("WriteBLToObj", tk.s.Substring(owner.showName.Length + 1), SendMessageOptions.DontRequireReceiver);
            }
        }

        static double Expression(bool exec)
        {
            // An empty expression, as in "a=" at the end, gives error 30 on the line of the
            // preceding token, here the "=".
            if (Peek().t == T.End || IsOp(")") || IsOp(";") || IsOp("}") || IsOp(","))
                throw new ProgramError(30, tokens[pos - 1].line);
            return Binary(0, exec);
        }

        /// <summary>
        /// Loosest binding first: Binary starts at level 0, so || binds loosest and * / % bind
        /// tightest of the binary operators; ^ and unary operators sit below, in Power and Unary.
        /// </summary>
        static readonly string[][] levels =
        {
            new[] { "||" }, new[] { "&&" }, new[] { "==", "!=" }, new[] { "<", ">", "<=", ">=" },
            new[] { "+", "-" }, new[] { "*", "/", "%" },
        };

        static double Binary(int level, bool exec)
        {
            if (level == levels.Length)
                return Power(exec);
            double a = Binary(level + 1, exec);
            // The loop makes each level left-associative: "8-3-2" gives (8-3)-2 = 3.
            while (Peek().t == T.Op && Array.IndexOf(levels[level], Peek().s) != -1)
            {
                // 一行末尾的式子不跨行接到下一行
                if (tokens[pos - 1].line != Peek().line)
                    break;
                string op = Next().s;
                double b = Binary(level + 1, exec);
                // Both operands are always evaluated, with no short-circuit. Comparisons and logic
                // yield 1 or 0, and division by zero yields infinity or NaN, not an error.
                switch (op)
                {
                    case "||": a = (a != 0 || b != 0) ? 1 : 0; break;
                    case "&&": a = (a != 0 && b != 0) ? 1 : 0; break;
                    case "==": a = a == b ? 1 : 0; break;
                    case "!=": a = a != b ? 1 : 0; break;
                    case "<": a = a < b ? 1 : 0; break;
                    case ">": a = a > b ? 1 : 0; break;
                    case "<=": a = a <= b ? 1 : 0; break;
                    case ">=": a = a >= b ? 1 : 0; break;
                    case "+": a = a + b; break;
                    case "-": a = a - b; break;
                    case "*": a = a * b; break;
                    case "/": a = a / b; break;
                    case "%": a = a % b; break;
                }
            }
            return a;
        }

        static double Power(bool exec)
        {
            double a = Unary(exec);
            // The right operand comes from Power again, so ^ is right-associative: 2^3^2 = 2^9 =
            // 512, and 2^-1 = 0.5.
            if (IsOp("^") && tokens[pos - 1].line == Peek().line)
            {
                pos++;
                a = Math.Pow(a, Power(exec));
            }
            return a;
        }

        static double Unary(bool exec)
        {
            // '-' negates a whole Power, so -2^2 = -(2^2) = -4, while '!' binds tighter: !0^2
            // becomes 1^2 = 1.
            if (IsOp("-")) { pos++; return -Power(exec); }
            if (IsOp("+")) { pos++; return Unary(exec); }
            if (IsOp("!")) { pos++; return Unary(exec) == 0 ? 1 : 0; }

            Token tk = Next();
            if (tk.t == T.Num)
                return tk.v;
            if (tk.t == T.Op && tk.s == "(")
            {
                double v = Expression(exec);
                Expect(")");
                return v;
            }
            if (tk.t != T.Name)
                throw new ProgramError(tk.t == T.End ? 30 : 2, tk.line);

            Func<double[], double> f;
            // A call needs a following "(", a known function name and no user variable of the same
            // name; such a variable takes precedence.
            if (IsOp("(") && NameToIndex(tk.s) == -1 && functions.TryGetValue(tk.s, out f))
            {
                pos++;
                int count;
                if (!functionArgs.TryGetValue(tk.s, out count))
                    count = 1;
                double[] args = new double[count];
                for (int i = 0; i < count; i++)
                {
                    if (i > 0)
                        Expect(",");
                    args[i] = Expression(exec);
                }
                Expect(")");
                // Skipped branches return 0 without calling, so rand is not drawn and no Math call
                // runs there.
                return exec ? f(args) : 0;
            }
            // PI is the constant unless a variable named PI exists.
            if (tk.s == "PI" && NameToIndex(tk.s) == -1)
                return Math.PI;
            // Returning before the lookup means unknown names inside a skipped branch are not
            // reported.
            if (!exec)
                return 0;

            int index = NameToIndex(tk.s);
            if (index == -1)
                throw new ProgramError(5, tk.line);
            string s = BLs[index].strValue;
            double d;
            // Besides numbers, "True"/"true" read as 1 and "False"/"false" as 0; anything else,
            // including an empty value, gives error 5.
            if (double.TryParse(s, out d))
                return d;
            if (s == "True" || s == "true")
                return 1;
            if (s == "False" || s == "false")
                return 0;
            throw new ProgramError(5, tk.line);
        }
        #endregion
    }
}

/// <summary>
/// 多数调用者不写 using，直接用全局的 LabProgram 这个名字。
/// </summary>
public class LabProgram : LabExperiment.Logic.LabProgram
{
}
