/*
 * Pages through mission_Sprites in a loop like a carousel. sprite_index starts at 0, and each
 * button click plays the sound, steps the index by one with wraparound and turns off the neighbour
 * it came from.
 */
using UnityEngine;

public class change_Mission_Sprites : MonoBehaviour {
    public GameObject[] mission_Sprites;
    private int sprite_index;
	// Use this for initialization
	void Start () {
        sprite_index = 0;
        mission_Sprites[sprite_index].SetActive(true);
	}

    public  void Next_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        sprite_index = sprite_index + 1;
        if (sprite_index > mission_Sprites.Length-1)
        {
            sprite_index = 0;
        }
        if (sprite_index == 0)
        {
            // After a forward wrap the previously shown object is the last one; with a single
            // sprite it is turned off and on again.
            mission_Sprites[mission_Sprites.Length-1].SetActive(false);
            mission_Sprites[sprite_index].SetActive(true);
        }
        else
        {
            mission_Sprites[sprite_index].SetActive(true);
            mission_Sprites[sprite_index - 1].SetActive(false);
        }
    }

    public void Back_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        sprite_index = sprite_index - 1;
        if (sprite_index < 0)
        {
            sprite_index = mission_Sprites.Length-1;
        }
        if (sprite_index == mission_Sprites.Length-1)
        {
            // A backward wrap comes from index 0, e.g. with four sprites 0 becomes 3, so entry 0
            // is hidden.
            mission_Sprites[0].SetActive(false);
            mission_Sprites[mission_Sprites.Length - 1].SetActive(true);
        }
        else
        {
            mission_Sprites[sprite_index + 1].SetActive(false);
            mission_Sprites[sprite_index].SetActive(true);
        }
    }
}
