/*
 * Forwards a menu refresh to PlayerMenuCharacterTexts, which rebuilds its labels.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMenuInfoUpdater : MonoBehaviour
{
	public PlayerMenuCharacterTexts PlayerMCTexts;
	
	public virtual void UpdatePlayerCharacterMenu ()
	{
		PlayerMCTexts.UpdateTexts();
	}
}
