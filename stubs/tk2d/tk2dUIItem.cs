// Stand-in for 2D Toolkit's UI button, written from its callers: listeners add handlers to OnClick;
// there is no touch input here, so the host clicks the button through SimulateClick.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnClick;

    /// <summary>
    /// A player's tap on this button.
    /// </summary>
    public void SimulateClick()
    {
        if (OnClick != null)
        {
            OnClick();
        }
    }
}
