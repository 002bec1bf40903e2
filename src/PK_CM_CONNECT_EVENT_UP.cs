/// <summary>
/// Claims one reward slot (1 to 3) of the daily login event: reward type and value.
/// </summary>
public class PK_CM_CONNECT_EVENT_UP :PACKET
{
	public CUserIndex m_cUserIdx;
	public byte bySlot;
	public byte byEventType;
	public int iValue;

	public PK_CM_CONNECT_EVENT_UP()
	{
		ptcl = (int)PROTOCOL.CM_CONNECT_EVENT_UP;

		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value (Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ ();
		SetData (ref m_cUserIdx);
		SetData (ref bySlot);
		SetData (ref byEventType);
		SetData (ref iValue);
		Release_REQ (ref NetMgr.m_pServer);
	}
}
