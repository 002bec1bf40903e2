/// <summary>
/// The player's option switches, one byte each (0 off, 1 on).
/// </summary>
public class COptionFlag
{
	public byte m_byCoop_Request;
	public byte m_byCoop_Reward;
	public byte m_byMepa_Request;
	public byte m_byNew_Gift;
	public byte m_byNew_Msg;
	public byte m_byAdd_Me;
	public byte m_byGameConnect;
	public byte m_byShow_Picture_Flag;
}
