/*
 * Writes a fixed tips text into the label once in Awake, building it line by line. Each line ends
 * in a newline, so the result shows as separate rows.
 */
using UnityEngine;

[System.Serializable]
public class RandomTip : MonoBehaviour
{
	public GUIText tipText;
	
	public virtual void Awake ()
	{
		tipText.text = "TIPS\n";
		tipText.text = tipText.text + "Direction: If you're lost, look at\n";
		tipText.text = tipText.text + "the bottom right of the screen. It shows\n";
		tipText.text = tipText.text + "your main objective direction.\n";
		// The two blank rows separate the direction tip from the controls tip.
		tipText.text = tipText.text + "\n\n";
		tipText.text = tipText.text + "Controls: Dead Strike now features\n";
		tipText.text = tipText.text + "pure FPS controls type. Walk/run and shoot,\n";
		tipText.text = tipText.text + "Swipe the screen to aim/look in any direction\n";
		tipText.text = tipText.text + "and strafe left-right.\n";
	}
}
