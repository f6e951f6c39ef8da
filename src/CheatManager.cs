using UnityEngine;

/// <summary>
/// Tells whether any cheat code from the credits is switched on. Each code is kept in PlayerPrefs under its own name,
/// 1 meaning on, the way MoneyExpManager reads "iwhantmoney".
/// </summary>
public class CheatManager
{
	private static string[] cheatCodes = { "iwhanteverything", "iamfast", "iamgod", "iwhanttokill", "idontreload", "iwhantmoney", "iwhantweapons", "iwhantitems", "iaminvisible" };
	
	public static bool IsCheatOn()
	{
		foreach (string code in cheatCodes)
		{
			if (PlayerPrefs.GetInt(code) == 1)
				return true;
		}
		return false;
	}
}
