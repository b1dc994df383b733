/*
 * Picks the title image sprite from the language name stored under "setlanguage" in PlayerPrefs
 * each time the object is enabled, so a language change shows on the next enable rather than at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class tittle_Change_Sprite : MonoBehaviour
{
    public Image Tittle_Image;
    /// <summary>
    /// Must hold at least seven sprites, one for each listed language in the order English,
    /// Chinese, Dutch, Japanese, Portuguese, French, Arabic.
    /// </summary>
    public Sprite[] tittle_Sprites;

    void OnEnable()
    {
        switch (PlayerPrefs.GetString("setlanguage"))
        {
            case ("English"):
                Tittle_Image.sprite = tittle_Sprites[0];
                Debug.Log("the tittle updated value is 0");
                break;
            case ("Chinese"):
                Tittle_Image.sprite = tittle_Sprites[1];
                Debug.Log("the tittle updated value is 1");
                break;
            case ("Dutch"):
                Tittle_Image.sprite = tittle_Sprites[2];
                Debug.Log("the tittle updated value is 2");
                break;
            case ("Japanese"):
                Tittle_Image.sprite = tittle_Sprites[3];
                Debug.Log("the tittle updated value is 3");
                break;
            case ("Portuguese"):
                Tittle_Image.sprite = tittle_Sprites[4];
                Debug.Log("the tittle updated value is 4");
                break;
            case ("French"):
                Tittle_Image.sprite = tittle_Sprites[5];
                Debug.Log("the tittle updated value is 5");
                break;
            case ("Arabic"):
                Tittle_Image.sprite = tittle_Sprites[6];
                Debug.Log("the tittle updated value is 6");
                break;
            // Any stored name not matched above, including one that differs only in letter case,
            // falls back to the English sprite at index 0.
            default:
                Tittle_Image.sprite = tittle_Sprites[0];
                Debug.Log("the tittle updated default value is 0");
                break;
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
