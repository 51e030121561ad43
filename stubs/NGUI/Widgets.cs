// Stand-in for the NGUI widget kit: the widgets keep what the game sets (text, colour, sprite name,
// fill, alpha, slider value); nothing is drawn. The host's `show` prints the active labels.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Font trueTypeFont;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UI2DSprite : UIWidget { }

public class UISlider : MonoBehaviour
{
	public float value;
}
