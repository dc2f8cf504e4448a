// Stand-in for 2D Toolkit's sprite, written from its callers: SetSprite keeps the name of the sprite
// that would be drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string CurrentSpriteName { get; private set; }

    public void SetSprite(string spriteName)
    {
        CurrentSpriteName = spriteName;
    }
}
