/// <summary>
/// Once, on wake-up, moves the GUIQuadObj on the same object 30 units lower in x when the screen is
/// wide enough.
/// </summary>
[System.Serializable]
public class characterImagesMove : UnityEngine.MonoBehaviour {
    public UnityEngine.Vector2 sizeScale;
    public UnityEngine.Vector2 positionScale;
    private GUIQuadObj myGuiObj;
    private UnityEngine.GUIText myGuiText;

    public characterImagesMove() {
        sizeScale = new UnityEngine.Vector2(1, 1);
        positionScale = new UnityEngine.Vector2(1, 1);
    }

    public virtual void Awake() {
        // Requires a GUIQuadObj on this object, because the next line reads it without a null
        // check.
        myGuiObj = gameObject.GetComponent(typeof(GUIQuadObj)) as GUIQuadObj;
        // The cast avoids integer division. 1920/1080 ≈ 1.78 is not below 1.59, so x drops by 30,
        // while 1024/768 ≈ 1.33 leaves it unchanged.
        if (!((float) UnityEngine.Screen.width / UnityEngine.Screen.height < 1.59)) myGuiObj.mLocation.x = myGuiObj.mLocation.x - 30;
    }

    public virtual void OnGUI() {
    }

    public virtual void Main() {
    }
}
