/// <summary>
/// One step of the social window's back history: the tab to go back to and the key it was opened
/// with.
/// </summary>
public class TapNavigate
{
	public eTaps	m_Type;
	public int		m_Key;

	public TapNavigate(eTaps _Type, int _Key)
	{
		m_Type	= _Type;
		m_Key	= _Key;
	}
}
