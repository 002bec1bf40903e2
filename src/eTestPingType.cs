	public enum eTestPingType		// protocol_test_ping
	{
		/// <summary>
		/// KeepAlive is 0 and Pause_Resume is 1. These values travel with the test ping code.
		/// </summary>
		KeepAlive,			// 접속도 안된 상태. ( remove )
		Pause_Resume,		// 일시정지 이후 재접속을 시도한다 
	};
