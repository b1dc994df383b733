using UnityEngine;

/// <summary>
/// Shows one screen at a time; the store is screen 4.
/// </summary>
public class UIScreens : MonoBehaviour
{
    public GameObject[] screens;

    public void setScreen(int screen_no)
    {
        for (int i = 0; i < screens.Length; i++)
        {
            screens[i].SetActive(i == screen_no);
        }
    }
}
