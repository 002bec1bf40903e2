/// <summary>
/// Who sends a request: 12 bytes at the head of every CM packet (short, short, int, int).
/// </summary>
public class CUserIndex
{
	public short m_sGameDBID;
	public short m_sSubGameID;
	public int m_iSubGameUID;
	public int m_UKey;

	public CUserIndex()
	{
		m_sGameDBID = 0;
		m_sSubGameID = 0;
		m_iSubGameUID = 0;
		m_UKey = 0;
	}

	public void Set_Value(int _UKey)
	{
		m_UKey = _UKey;
	}
}
