// Stand-in for 2D Toolkit's scrollbar (the HUD's zoom slider), written from its callers: setting Value
// (the player's slide) keeps it between 0 and 1 and raises OnScroll.
using System;
using UnityEngine;

public class tk2dUIScrollbar : MonoBehaviour
{
    public event Action<tk2dUIScrollbar> OnScroll;

    float value;

    public float Value
    {
        get
        {
            return value;
        }
        set
        {
            this.value = Math.Clamp(value, 0f, 1f);
            if (OnScroll != null)
            {
                OnScroll(this);
            }
        }
    }
}
