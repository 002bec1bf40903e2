/// <summary>
/// Kind of a gain effect. The order follows CDefine.MoneyGuideTypeEnum (Coin is its Gold), so 6 is
/// the coop effect.
/// </summary>
public enum eGetEffectType
{
	Exp,
	Coin,
	Candy,
	Heart,
	MP,
	Sugar,
	Coop,
	Max,
};
