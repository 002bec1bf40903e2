/// <summary>
/// Tutorial steps numbered 0 to 33 in declaration order, named by stage and substep.
/// </summary>
public enum eTutorialStep
{
	eStep_1_1, 
	eStep_1_2, 
	eStep_2_1, 
	eStep_2_2, 
	eStep_2_3, 
	eStep_2_4, 
	eStep_3_1, 
	eStep_3_2, 
	eStep_4_1, 
	eStep_4_2, 
	eStep_4_3, 
	eStep_4_4, 
	eStep_4_5, 
	eStep_4_6, 
	eStep_4_7, 
	eStep_4_8, 
	eStep_5_1, 
	eStep_5_2, 
	eStep_5_3, 
	eStep_5_4, 
	eStep_6_1, 
	eStep_6_2, 
	eStep_6_3, 
	eStep_7_1, 
	eStep_7_2, 
	eStep_7_3, 
	eStep_7_4, 
	eStep_7_5, 
	eStep_7_6, 
	eStep_7_7, 
	eStep_8_1, // set_cam_effect 연출 ( 카메라이동 -> 효과 -> 말풍선 )
	eStep_9_1, 
	eStep_9_2, 
	eStep_9_3, 
	/// <summary>
	/// Its explicit 255 stays apart from the steps, so appending steps never shifts it.
	/// </summary>
	eStep_End = 0xFF, 
};
