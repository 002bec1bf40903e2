using UnityEngine;

/// <summary>
/// Input in a friend's house: its buildings can only be looked at (BuildingType answers with the
/// visitor's buttons), and the house is never edited.
/// </summary>
public class InputProcess_Friend : InputProcess
{
	protected override void Click_Building( BuildingData _pBD )
	{
		_pBD.Click( false );
	}

	public override void Editing_MouseDown_L()
	{
	}

	public override void Editing_Mouse_L()
	{
	}

	public override void Editing_MouseUp_L()
	{
	}
}
