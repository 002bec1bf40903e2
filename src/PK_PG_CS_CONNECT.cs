/// <summary>
/// First message after connecting to DrateRel; the answer is PK_PG_SC_CONNECT_RESULT.
/// </summary>
public class PK_PG_CS_CONNECT : DRATEREL_PACKET
{
	public int iUserKey;

	public PK_PG_CS_CONNECT()
	{
		iUserKey = Global.m_MyUserIndex.m_UKey;
	}

	public void Send()
	{
		if (Util.IsLoging)
			Util.Log("---->> DrateRel PK_PG_CS_CONNECT iUserKey : " + iUserKey);

		Initialize_REQ(DrateRelProtocol.eCOMMAND._PG_CS_CONNECT_8);
		bw.Write(iUserKey);
		Release_REQ();
	}
}
