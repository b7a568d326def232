// Stand-in for the NGUI widgets that the scripts read and set: the clicked button,
// a label's text and a slider's value.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	// The button whose click handlers are running; the host sets it around a click.
	public static UIButton current;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	/// <summary>
	/// Not clamped to 0–1, unlike NGUI.
	/// </summary>
	public float value;
}
