using UnityEngine;

public partial class GameMain
{
	/// <summary>
	/// Repeated by Send_PK_CM_LOAD_CHECK_SLEEP_USER: asks for one messenger friend of
	/// Global.m_KakaoRestUser_Basic a call, whether that friend sleeps; stops after the last one.
	/// </summary>
	public void Send_RepeatingPaket()
	{
		if( Global.m_SleepSendCount >= Global.m_KakaoRestUser_Basic.Count )
		{
			base.CancelInvoke( "Send_RepeatingPaket" );
			return;
		}

		PK_CM_LOAD_CHECK_SLEEP_USER p = new PK_CM_LOAD_CHECK_SLEEP_USER();
		p.i64MyKakaoKey = Global.m_MyAuthInfo.FB_UKey;
		p.i64FriendKakaoKey = Global.m_KakaoRestUser_Basic[ Global.m_SleepSendCount++ ];
		p.Send();
	}
}
