/// <summary>
/// Data records: two extend CFriendList with extra flags or a view key, and CKakaoRestUser holds
/// one Kakao user's keys, invite flag, nickname and picture.
/// </summary>
public class CFriendList_Ex : CFriendList
{
    public bool m_MepaAble;
    public bool m_CoopAble;
}

public class CKakaoRestUser
{
    public int m_Key;
    public long m_KakaoKey;
    public bool m_IsInviteUser;
    public string m_Nickname;
    public string m_Picture;
}

public class CSupportFanFriendList_Ex : CFriendList
{
    public long m_ViewKey;
    public bool m_IsSupprotType = true;
}
