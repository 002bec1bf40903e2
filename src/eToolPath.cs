/// <summary>
/// Holds only string constants, each ending in a forward slash.
/// </summary>
public struct eToolPath
{
	public const string Dir 	 = "Assets/SourceCode/Ui/";
  	public const string NotUsing = "_using_x/";
  	public const string Dir_Packet = "Assets/SourceCode/Network/Network_Structs/__SAMPLE/";
};
