using UnityEngine;

/// <summary>
/// Input in a model house (the tutorials' sample houses): as in a friend's house, and the view stays
/// in play while the guide runs, so it never turns to view mode by itself.
/// </summary>
public class InputProcess_ModelHouse : InputProcess_Friend
{
	public override void Update_GotoViewMode( float _DeltaTime )
	{
	}
}
