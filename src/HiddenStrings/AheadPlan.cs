/// <summary>
/// Adds no members; AheadPlan.AiVF0Wc6T(7) reaches the base lookup and gives "7".
/// </summary>
public class AheadPlan : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ
{
}
