/// <summary>
/// Places where a news banner shows; CDefine.Get_BannerNum turns one into the market's banner number.
/// </summary>
public enum eGV_Banner
{
	OnLoginLogo_1,
	OnCameraOpeningEnd,
	OnLoginLogo_2,
};
