using UnityEngine;

/// <summary>
/// Holds the scene's shared parts for the screens, and the weapon and car chosen last.
/// </summary>
public class Game_Controller : Singleton<Game_Controller>
{
    public SoundController ref_soundController;
    public Store_Inventroy ref_Store_Inventory;
    public MainMenuUI ref_MainMenuUI;
    public UIScreens ref_UIScreens;

    [HideInInspector]
    public int active_weapon_no;
    [HideInInspector]
    public int active_Car_no;
}
