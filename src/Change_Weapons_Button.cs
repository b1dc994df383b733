/*
 * Shows one entry of weapons_Buttons at a time and pages through them in a loop. Next_button and
 * Back_button each play the button sound, move btn_index by one with wraparound, and swap which
 * object is active.
 */
using UnityEngine;

public class Change_Weapons_Button : MonoBehaviour
{
    public GameObject[] weapons_Buttons;
    private int btn_index;
    // Use this for initialization
    void Start()
    {
        btn_index = 0;
        // Only entry 0 is switched on here; the others stay as set in the scene, and an empty
        // array throws.
        weapons_Buttons[btn_index].SetActive(true);
    }

    public void Next_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index = btn_index + 1;
        if (btn_index > weapons_Buttons.Length - 1)
        {
            btn_index = 0;
        }
        if (btn_index == 0)
        {
            // Wrapping forward turns, e.g. with three buttons, index 2 into 0, so the last entry
            // is the one to hide.
            weapons_Buttons[weapons_Buttons.Length - 1].SetActive(false);
            weapons_Buttons[btn_index].SetActive(true);
        }
        else
        {
            weapons_Buttons[btn_index].SetActive(true);
            weapons_Buttons[btn_index - 1].SetActive(false);
        }
    }

    public void Back_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        btn_index = btn_index - 1;
        if (btn_index < 0)
        {
            btn_index = weapons_Buttons.Length - 1;
        }
        if (btn_index == weapons_Buttons.Length - 1)
        {
            // Wrapping backward always comes from index 0, so entry 0 is hidden and the last one
            // shown.
            weapons_Buttons[0].SetActive(false);
            weapons_Buttons[weapons_Buttons.Length - 1].SetActive(true);
        }
        else
        {
            weapons_Buttons[btn_index + 1].SetActive(false);
            weapons_Buttons[btn_index].SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
