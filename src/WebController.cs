using System.Collections;
using UnityEngine;

/// <summary>
/// Talks to the high-score server: uploads a player's score and stats, and fetches the message
/// the developers publish. Both calls are coroutines, so the caller starts them with
/// StartCoroutine (on this component, so they stop with it).
/// </summary>
[System.Serializable]
public class WebController : MonoBehaviour
{
	/// <summary>
	/// Base address of the server, ending with a slash; "submit" and "message" are appended.
	/// </summary>
	public string serverURL = "http://127.0.0.1:8080/";
	
	private string messageFromDevelopers = string.Empty;
	
	/// <summary>
	/// Posts the profile and each attribute (attributeNames[i] = attributeVals[i]) to the
	/// server, then logs its answer or the error.
	/// </summary>
	public IEnumerator SubmitHighScore(string name, string email, string zip, string[] attributeNames, string[] attributeVals)
	{
		WWWForm form = new WWWForm();
		form.AddField("name", name);
		form.AddField("email", email);
		form.AddField("zip", zip);
		for(int i = 0; i < attributeNames.Length && i < attributeVals.Length; i++)
			form.AddField(attributeNames[i], attributeVals[i]);
		
		WWW www = new WWW(serverURL + "submit", form);
		yield return www;
		
		if(www.error != null)
			Debug.Log("High score upload failed: " + www.error);
		else
			Debug.Log("High score upload: " + www.text);
	}
	
	/// <summary>
	/// Fetches the developers' message. On error it is logged and the message stays empty.
	/// </summary>
	public IEnumerator RetrieveMessageFromDevelopers()
	{
		WWW www = new WWW(serverURL + "message");
		yield return www;
		
		if(www.error != null)
			Debug.Log("Message from developers failed: " + www.error);
		else
			messageFromDevelopers = www.text;
	}
	
	public string GetMessageFromDevelopers()
	{
		return messageFromDevelopers;
	}
}
