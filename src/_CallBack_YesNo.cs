/// <summary>
/// A callback told whether the user answered yes.
/// </summary>
public delegate void _CallBack_YesNo(bool _IsYes);
