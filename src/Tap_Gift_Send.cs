using UnityEngine;

/// <summary>
/// Social tab for sending a gift to one user: its panel is ui_socialGiftSend inside the social
/// window; it is opened with the receiver's user key, and the caller then sets the receiver's name.
/// </summary>
public class Tap_Gift_Send : Tap_
{
	private GameObject	m_pGO;
	private UILabel		m_LB_NickName;
	private int			m_RecvUserKey;

	public override void Initialize()
	{
		base.Initialize();

		m_pGO			= Util.FindChild(mParent, "ui_socialGiftSend");
		m_LB_NickName	= Util.FindChild(m_pGO, "ui_socialGiftSend_txt_id").GetComponent<UILabel>();
	}

	public override void Open(int Key)
	{
		m_RecvUserKey = Key;
		Open();
	}

	public override void Open()
	{
		m_LB_NickName.text = string.Empty;
		ObjLoader.SetLayer_UI_PopUp(m_pGO);
	}

	public override void Close()
	{
		base.Close();
		ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	public void Set_NickName(string _NickName)
	{
		Util.Log("Tap_Gift_Send.Set_NickName : " + m_RecvUserKey + " / " + _NickName);
		m_LB_NickName.text = _NickName;
	}
}
