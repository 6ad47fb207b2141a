// Stand-in for the NGUI plug-in: the event listener that a button's OnClick and OnPress messages
// reach (the host sends them for a click or a press), and the slider whose value a bar shows.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void ClickHandler(GameObject go);
	public delegate void PressHandler(GameObject go, bool pressed);

	public ClickHandler onClick;
	public PressHandler onPress;

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}

	void OnPress(bool pressed)
	{
		if (onPress != null)
		{
			onPress(gameObject, pressed);
		}
	}

	/// <summary>
	/// Returns the object's listener, adding one if it has none.
	/// </summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
