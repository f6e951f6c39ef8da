/*
 * Fills the character menu for the chosen player. Awake loads that player's bio prefab from
 * Resources and attaches it under bioTextureSwitchTrans. UpdateTexts, called from outside, writes
 * money, energy and fixed skill ratings into the labels.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMenuCharacterTexts : MonoBehaviour
{
	public GUIText moneyText;
	public GUIText energyText;
	public GUIText firingText;
	public GUIText stealthText;
	public GUIText healingText;
	
	public MoneyExpManager moneyExperienceRef;
	
	public Transform bioTextureSwitchTrans;
	
	private player mPlayer;
	
	//Used for Loading Story texture
	private GameObject currentPBio;
	
	public virtual void Awake ()
	{
		//Story
		if(PlayerPrefs.GetInt("playerIndex") == 1)
			currentPBio = Instantiate(Resources.Load("prefabs/players/bobBio",typeof(GameObject))) as GameObject;
		else if(PlayerPrefs.GetInt("playerIndex") == 2)
			currentPBio = Instantiate(Resources.Load("prefabs/players/johnBio",typeof(GameObject))) as GameObject;
		else if(PlayerPrefs.GetInt("playerIndex") == 3)
			currentPBio = Instantiate(Resources.Load("prefabs/players/evaBio",typeof(GameObject))) as GameObject;
		else
			currentPBio = Instantiate(Resources.Load("prefabs/players/samBio",typeof(GameObject))) as GameObject;
		
		// Parenting places the bio inside the switch object, and layer 8 sets which cameras render
		// it.
		currentPBio.transform.parent = bioTextureSwitchTrans;
		currentPBio.layer = 8;
	}
	
	public virtual void UpdateTexts ()
	{
		// The player object is looked up by name on every call, so a scene without an object
		// called "player" fails here.
		mPlayer = GameObject.Find("player").GetComponent(typeof(player)) as player;
		// Money is shown as "$" plus the balance, for example "$15000".
		moneyText.text = "$"+moneyExperienceRef.GetPlayerMoney()+string.Empty;
		// The player component's own index is used here, while Awake used the stored PlayerPrefs
		// index. Skill ratings are fixed text per index; only energy, shown as current over top,
		// comes from the player.
		if(mPlayer.GetPlayerIndex() == 1)
		{
			energyText.text = string.Empty + mPlayer.GetPlayerEnergy() + "/" + mPlayer.GetPlayerTopEnergy();
			firingText.text = "6/10";
			stealthText.text = "4/10";
			healingText.text = "4/10";
		}
		else if(mPlayer.GetPlayerIndex() == 2)
		{
			energyText.text = string.Empty + mPlayer.GetPlayerEnergy() + "/" + mPlayer.GetPlayerTopEnergy();
			firingText.text = "3/10";
			stealthText.text = "9/10";
			healingText.text = "2/10";
		}
		else if(mPlayer.GetPlayerIndex() == 3)
		{
			energyText.text = string.Empty + mPlayer.GetPlayerEnergy() + "/" + mPlayer.GetPlayerTopEnergy();
			firingText.text = "2/10";
			stealthText.text = "2/10";
			healingText.text = "10/10";
		}
		else
		{
			energyText.text = string.Empty + mPlayer.GetPlayerEnergy() + "/" + mPlayer.GetPlayerTopEnergy();
			firingText.text = "9/10";
			stealthText.text = "3/10";
			healingText.text = "2/10";
		}
	}
}
