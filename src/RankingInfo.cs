/// <summary>
/// Holds the selected ranking category. Max follows the three real ones.
/// </summary>
public static class RankingInfo
{
    public enum eType
    {
        Rose = 0,
        Exp,
        SP,
        Max
    }

    public static eType mCurType = eType.Rose;
}
