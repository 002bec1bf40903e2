using UnityEngine;

/// <summary>
/// One row of a friend-add list: the user it shows and the parts of its row.
/// </summary>
public class ListInfo
{
	public int				mKey;
	public string			mName;
	public string			mPicture;
	public int				mBtnType;
	public bool				m_IsAlreadyInvite;

	public GameObject		mObj;
	public UILabel			mNameText;
	public WebImageLoader	mPhoto;
	public UIButton			mSubButton;
	public UISprite			mSubButtonSpr;
	public UILabel			mSubButtonText;
}
