// Stand-ins for NGUI's widgets: labels, sprites and sliders hold what they show (the player's "show" prints
// it); there is no atlas or font behind them.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;

	/// <summary>Shows the named sprite of the atlas.</summary>
	public void Set(string name) { spriteName = name; }
	public void MakePixelPerfect() { }
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
