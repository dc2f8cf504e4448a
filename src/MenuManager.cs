using UnityEngine;

/// <summary>
/// Moves between the menus in order: 0 the main menu, 1 the missions screen, and past it the
/// mission itself.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
    /// <summary>
    /// Each menu's prefab is "Menus/" + its name, and its root is tagged with that name.
    /// </summary>
    private static readonly string[] menuNames = { "MainMenu", "MissionsScreen" };
    private static readonly GameManager.GameState[] menuStates = { GameManager.GameState.MAINMENU, GameManager.GameState.MISSIONSSCREEN };

    public int currentMenu;

    public void SwitchNextMenu()
    {
        MoveMenu(1);
    }

    public void SkipNextMenu()
    {
        MoveMenu(2);
    }

    public void SwitchPreviousMenu()
    {
        MoveMenu(-1);
    }

    void MoveMenu(int step)
    {
        Destroy(GameObject.FindWithTag(menuNames[currentMenu]));
        currentMenu += step;

        if (currentMenu < menuNames.Length)
        {
            Instantiate(Resources.Load("Menus/" + menuNames[currentMenu]));
            SingeltonBase<GameManager>.Instance.SetCurrentGameState(menuStates[currentMenu]);
        }
        else
        {
            // Past the missions screen the mission starts; SwitchScene sets currentMenu again when
            // the menu scene comes back.
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GAMEPLAYSOUND, GameManager.GameState.GAMEPLAY);
            Application.LoadLevel(Constants.SCENE_EPISODE1);
        }
    }
}
