// Stand-in for NGUI's UILabel and UISprite: the fields the game's scripts set, nothing drawn.
// NGUI's event system is not rebuilt: the host sends OnPress and OnClick to a button as NGUI does.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}
