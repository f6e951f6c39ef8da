// Stand-in for the touch-GUI package: GUIQuadObj, the tinted screen quad that touch buttons sit on, and TouchWrapper,
// the touch it hands to onGUIDown and onGUIUp. The package's own touch dispatch is not rebuilt: the host sends those
// messages itself.
public class GUIQuadObj : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector2 mLocation;
	public UnityEngine.Vector2 mScale = new UnityEngine.Vector2(1, 1);
	public bool Flip;
	UnityEngine.Color tint = UnityEngine.Color.white;

	public UnityEngine.Color Tint { get { return tint; } }
	public UnityEngine.Vector2 Location { get { return mLocation; } set { mLocation = value; } }
	public void SetRGBA(UnityEngine.Color color) { tint = color; }
}

public class TouchWrapper
{
}
