/*
 * Shows a message fetched from the web on this object's GUIText, starting the fetch coroutine once
 * and copying the latest text into the label every frame.
 */
using UnityEngine;

[System.Serializable]
public class MessageFromDev : MonoBehaviour
{
	public WebController webController;
	private GUIText myGuiText;
	
	public virtual void Awake ()
	{
		myGuiText = gameObject.GetComponent(typeof(GUIText)) as GUIText;
	}
	
	public virtual void Start ()
	{
		StartCoroutine(webController.RetrieveMessageFromDevelopers());
	}
	
	public virtual void Update ()
	{
		// Without a GUIText on this object the fetch still runs, but nothing is shown.
		if(myGuiText != null)
			myGuiText.text = webController.GetMessageFromDevelopers();
	}
}
