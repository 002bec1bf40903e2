/// <summary>
/// A callback without arguments (e.g. the send button of the come-back invitation popup).
/// </summary>
public delegate void _CallBack();
