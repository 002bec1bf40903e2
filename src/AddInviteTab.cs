using UnityEngine;

/// <summary>
/// Friend-add tab listing the player's messenger friends (Global.m_FB_Friends), a page at a time;
/// a row's button opens the invite popup for that friend. A row's key is the friend's index in the
/// list.
/// </summary>
public class AddInviteTab : AddFriendBase
{
	public override void Refresh(bool _IsReset)
	{
		base.Refresh(_IsReset);
		Fill_Page();
	}

	public override void Prev_Page()
	{
		if (mCurListPage <= 0)
			return;

		mCurListPage--;
		Fill_Page();
	}

	public override void Next_Page()
	{
		if ((mCurListPage + 1) * mRowsPerPage >= Global.m_FB_Friends.Count)
			return;

		mCurListPage++;
		Fill_Page();
	}

	void Fill_Page()
	{
		ClearList();

		int nStart = mCurListPage * mRowsPerPage;
		for (int i = nStart; i < nStart + mRowsPerPage && i < Global.m_FB_Friends.Count; ++i)
		{
			FB_User user = Global.m_FB_Friends[i];
			AddScroll(i, user.mName, (int)Type.Invite, false, user.mId);
		}
	}

	public override void OnSubButtonDown(int _Index)
	{
		if (_Index < 0 || _Index >= mList.Count)
			return;

		ListInfo li = mList[_Index];
		if (li.mKey >= Global.m_FB_Friends.Count)
			return;

		FB_User user = Global.m_FB_Friends[li.mKey];
		UiMain.Show_PopUp_Invite(user.mId, user.mName);
	}
}
