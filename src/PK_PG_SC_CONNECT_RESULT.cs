/// <summary>
/// DrateRel accepted (0) or refused the connection. Accepted lets CheckkingDrateRelMgr send the
/// head item; refused drops it.
/// </summary>
public class PK_PG_SC_CONNECT_RESULT : DRATEREL_PACKET
{
	public byte byResult;

	public PK_PG_SC_CONNECT_RESULT(ref DRATEREL_PACKET _data)
	{
		Initialize_ANS(ref _data);
		byResult = br.ReadByte();
		Release_ANS();

		if (Util.IsLoging)
			Util.Log("PK_PG_SC_CONNECT_RESULT byResult : " + byResult);

		if (byResult == 0)
			CheckkingDrateRelMgr.m_State = CheckkingDrateRelMgr.CheckkingDrateRelMgrState.Connect_CheckkingDrateRelMgrState;
		else
			CheckkingDrateRelMgr.Del();
	}
}
