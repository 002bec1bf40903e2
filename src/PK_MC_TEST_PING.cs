using System;
using UnityEngine;

/// <summary>
/// Answer to CM_TEST_PING. The keep-alive (eTestPingType.KeepAlive) needs nothing more; the ping sent
/// on resume (Pause_Resume) ends the loading overlay that the resume showed.
/// </summary>
public class PK_MC_TEST_PING : PACKET
{
	public byte m_AnsCode;
	public byte byPingType;

	public PK_MC_TEST_PING(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out byPingType);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
			Util.Log(this.GetType().ToString() + " Process() AnsCode: " + (eAnsCode)m_AnsCode + ", byPingType: " + (eTestPingType)byPingType);

		if (byPingType == (byte)eTestPingType.Pause_Resume)
			UiMain.Show_Loading(false);
	}
}
