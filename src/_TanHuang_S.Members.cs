using System.Collections.Generic;

// Members of _TanHuang_S that RefreshBL uses and no piece declares: the variable-name keys of a
// spring ("<showName>_k" ...) and the tables built from them.
public partial class _TanHuang_S
{
    const string NameSeparator = "_";
    const string KeyDatas0 = "_k";          //劲度系数 dNewtonDatas[0]
    const string KeyDatas1 = "_L0";         //原长 dNewtonDatas[1]
    const string KeyDatas2 = "_Ep";         //弹性势能 dNewtonDatas[2]
    const string KeyPosX = "_x";
    const string KeyPosY = "_y";
    const string KeyPosZ = "_z";
    const string KeyType1Vector0X = "_v0x";
    const string KeyType1Vector0Y = "_v0y";
    const string KeyType1Vector0Z = "_v0z";
    const string KeyType2Vector0X = "_v0x";
    const string KeyType2Vector0Y = "_v0y";
    const string KeyType2Vector0Z = "_v0z";
    const string KeyType2Vector1X = "_v1x";
    const string KeyType2Vector1Y = "_v1y";
    const string KeyType2Vector1Z = "_v1z";
    const string KeyEnable = "_isEnable";
    const string KeyVisible = "_isVisible";
    const string TextOn = "true";
    const string TextOff = "false";

    Dictionary<string, int> ck;
    Dictionary<string, int> cl;
}
