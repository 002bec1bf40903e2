/// <summary>
/// A shop's cooperation, shared-menu and heart counters (MC_LOAD_STORE_BASE).
/// </summary>
public class CStoreBase
{
	public short m_sMaxTotalCoopCount;
	public short m_sCurTotalCoopCount;
	public short m_sMaxCoopObjectCount;
	public short m_sCurCoopObjectCount;
	public short m_sMaxMePaObjectCount;
	public short m_sCurMePaObjectCount;
	public byte m_byInsertHeartCount;
	public byte m_byReceiveHeartCount;
	public byte m_byMaxHeartCount;
	public long m_i64CoopReFillTime;
}
