using UnityEngine;

/// <summary>
/// Touch button that opens the keyboard for a profile field. A touch latches isPressed until SetIsPressed(false)
/// clears it; the quad is fully opaque while held and at half alpha otherwise.
/// </summary>
public class ButtonCheatMenuOpenKeyboard : MonoBehaviour
{
	private GUIQuadObj thisObject;

	private Color thisColor;

	private bool isPressed;

	private void Start()
	{
		this.thisObject = (GUIQuadObj)base.gameObject.GetComponent(typeof(GUIQuadObj));
		this.thisColor = this.thisObject.Tint;
		this.thisColor.a = 0.5f;
		this.thisObject.SetRGBA(this.thisColor);
	}

	private void onGUIDown(TouchWrapper pTouch)
	{
		this.isPressed = true;
		this.thisColor.a = 1f;
		this.thisObject.SetRGBA(this.thisColor);
	}

	private void onGUIUp(TouchWrapper pTouch)
	{
		this.thisColor.a = 0.5f;
		this.thisObject.SetRGBA(this.thisColor);
	}

	public bool GetIsPressed()
	{
		return this.isPressed;
	}

	public void SetIsPressed(bool mVal)
	{
		this.isPressed = mVal;
	}
}
