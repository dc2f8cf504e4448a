// Stand-in for 2D Toolkit's drop-down menu, written from its callers: setting SelectedItem (the
// player's choice) keeps it and raises OnSelectedItemChange.
using System;
using UnityEngine;

public class tk2dUIDropDownMenu : MonoBehaviour
{
    public event Action OnSelectedItemChange;

    string selectedItem;

    public string SelectedItem
    {
        get
        {
            return selectedItem;
        }
        set
        {
            selectedItem = value;
            if (OnSelectedItemChange != null)
            {
                OnSelectedItemChange();
            }
        }
    }
}
