/// <summary>
/// A static readonly instance serves callers; its method _9wLkE4zCLy1TBTMP9Kz returns the id as
/// decimal text, so 21 gives "21".
/// </summary>
public class class_0_Prefabs_31_3_LabObj_RouWo_Para_19
{
    public static readonly class_0_Prefabs_31_3_LabObj_RouWo_Para_19 instance_of_class_0_Prefabs_31_3_LabObj_RouWo_Para_19 = new class_0_Prefabs_31_3_LabObj_RouWo_Para_19();

    public string _9wLkE4zCLy1TBTMP9Kz(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
