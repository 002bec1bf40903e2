public enum ePushType
{
	/// <summary>
	/// The entries before Max_Client are raised locally. The entries from S_ onward come from the
	/// server.
	/// </summary>
	Building,
	Coop_PrdocuingFinish,
	Mepa_ProducingFinish,
	Max_Client,
	/// <summary>
	/// This shares the value 3 with Max_Client, so Max_Client is both a count and the first server
	/// entry.
	/// </summary>
	S_Coop_Request = Max_Client,
	S_Coop_Reward,
	S_Mepa_Request,
	S_New_Gift,
	S_New_Msg,
	S_Add_Me,
	/// <summary>
	/// This explicit 9 equals the implicit next value after S_Add_Me (8), so the sequence is
	/// unbroken. C_DrateRel_Event is 10 and Max is 11.
	/// </summary>
	PHOTO  = 9,
	C_DrateRel_Event,
	Max,
};
