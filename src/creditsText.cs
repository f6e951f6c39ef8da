/// <summary>
/// Scrolls a credits GUIText upward and, at the end of the game, fades in a second text. Awake
/// hides the end text, places the credits and fills them in. Start decides whether this is the
/// ending run. Update then moves the credits each frame, and either holds them at the top while the
/// end text fades in, or loops them back to the start.
/// </summary>
[System.Serializable]
public class creditsText : UnityEngine.MonoBehaviour {
    public UnityEngine.GUIText myCreditsText;
    public UnityEngine.GameObject myTheEndText;
    private bool isTheEnd;
    private UnityEngine.Vector2 myCreditsPos;

    public creditsText() {
        // This is the starting offset, and Update resets y to -290 when it loops.
        myCreditsPos = new UnityEngine.Vector2(-650, -290);
    }

    public virtual void Awake() {
        UnityEngine.Color endColor = myTheEndText.guiText.font.material.color;
        endColor.a = 0;
        // Color is a struct, so it is copied, given zero alpha and written back.
        myTheEndText.guiText.font.material.color = endColor;
        myCreditsText.pixelOffset = myCreditsPos;
        myCreditsText.text = " � Thank You For Playing Dead Strike! \n\nWhats Next? \nTry Harder Characters.\nKill More Zoombies \nCollect More Money \nTry the Game with Cheats\n\nGet a better rank & try to be the number one Zoombie Killer! ";
        myCreditsText.text = myCreditsText.text + "\n \n \n \n \n \n \n \n \n ...\n \n \n \n \n \n \n \n \n \n \n \n \n \n ... hmm still here...\n \n ... nothing to see here ...";
        myCreditsText.text = myCreditsText.text + "\n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n \n ok fine... CHEAT CODES:";
        myCreditsText.text = myCreditsText.text + "\n\n\n iwhanteverything: All Cheats On! All Cheats On/Off.\n\niamfast: Now, you run like hell! Run 5x faster.\n\niamgod: Your are now Untouchable! Enemies canot hit you.\n\niwhanttokill: One bullet per corpse! Instant-kill.\n\nidontreload: Infinite ammo and no reloads! Infinite ammo and no reloads.\n\niwhantmoney: You just won the lotto! Get $30,000,000.\n\niwhantweapons: Ready for the next civilian war! Get All weapons.\n\niwhantitems: Guess you don't need Eva anymore! Get All items.\n\niaminvisible: But, i can see you! Invisible mode, no one can see you!\n\n ";
    }

    public virtual void Start() {
        // If either music object exists, the credits loop. If neither exists, isTheEnd is set, so
        // they stop at the top and the end text fades in.
        if ((UnityEngine.GameObject.Find("bgm")) != null || (UnityEngine.GameObject.Find("bgmMainMenu")) != null) isTheEnd = false; else isTheEnd = true;
    }

    public virtual void Update() {
        myCreditsPos = myCreditsText.pixelOffset;
        // The movement is scaled by frame time. Going from -290 to 4250 covers 4540 pixels, which
        // takes about 189 seconds at 24 pixels per second.
        myCreditsPos.y = myCreditsPos.y + 24 * UnityEngine.Time.deltaTime;
        myCreditsText.pixelOffset = myCreditsPos;
        print(myCreditsText.pixelOffset.y);
        // Past 4250, the ending run clamps y there, while the looping run jumps back to -290.
        if (myCreditsText.pixelOffset.y <= 4250) {} else if (isTheEnd) {
            UnityEngine.Vector2 offset = myCreditsText.pixelOffset;
            offset.y = 4250;
            myCreditsText.pixelOffset = offset;
        } else {
            UnityEngine.Vector2 offset = myCreditsText.pixelOffset;
            offset.y = -290;
            myCreditsText.pixelOffset = offset;
        }
        // The fade begins past 4150, about 185 seconds in. Alpha then rises by 0.25 per second,
        // reaching 1 after 4 more seconds.
        if (isTheEnd) if (myCreditsText.pixelOffset.y <= 4150) {} else {
            UnityEngine.Color endColor = myTheEndText.guiText.font.material.color;
            endColor.a = endColor.a + 0.25f * UnityEngine.Time.deltaTime;
            myTheEndText.guiText.font.material.color = endColor;
        }
    }

    public virtual void Main() {
    }
}
