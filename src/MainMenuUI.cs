using UnityEngine;

/// <summary>
/// The main menu's buttons.
/// </summary>
public class MainMenuUI : MonoBehaviour
{
    // Read by car_selection_Handler: Play shows there only after the main menu's Play.
    [HideInInspector]
    public bool isplaypressed;

    public void Play_Btn()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        isplaypressed = true;
        // Screen number of the car selection, as understood by setScreen.
        Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(1);
    }
}
