/// <summary>
/// Columns of limit_quest_attribute, in file order.
/// </summary>
public enum _eLimit_quest_attr
{
	Quest_Type = 0,
	Wait_Time,
	Pass_Value,
}
