using UnityEngine;

/// <summary>
/// The zombie triggers of one street; StreetBuilder tells it which street it belongs to (0 main, 1 and 2 the side
/// streets).
/// </summary>
[System.Serializable]
public class ZombieTriggerStreet : MonoBehaviour
{
	private int streetIndex;
	
	public virtual void SetStreetIndex (int index)
	{
		streetIndex = index;
	}
}
