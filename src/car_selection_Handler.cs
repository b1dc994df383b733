/*
 * Runs the car selection screen: click_Car, next_button and previous_button keep a single 3D model
 * visible, fill the name, sprite and price widgets and record the pick in Game_Controller, while
 * Update keeps the Play and Buy buttons in step with ownership every frame. Ownership is a
 * PlayerPrefs flag keyed by car name, 1 meaning owned, and tiles are tinted magenta when owned,
 * black when not and cyan for the current car. buy_Car_Btn and the Cancel branch of
 * other_buttons_Clicks form a pair: buying hides the model and ramp behind a popup, and Cancel
 * restores them and reselects the car.
 */
using UnityEngine;
using UnityEngine.UI;
public class car_selection_Handler : MonoBehaviour
{
    public Text car_Name;
    public Image Car_Image;

    /// <summary>
    /// Indices into ref_car_Details; current_Car is the car whose model is shown.
    /// </summary>
    private int previous_Car;
    private int current_Car;

    public GameObject Buy_Car;
    public Text car_price;
    /// <summary>
    /// Holds ref_car_id and is used as an index into ref_car_Details by buy_Car_Btn, Update and
    /// Cancel, so ids must equal array positions.
    /// </summary>
    private int temp_car_no;

    public GameObject ramp;
    public GameObject play_Btn;
    public GameObject newlight;
    [System.Serializable]
    public class car_Details
    {
        public string ref_car_name;
        public int ref_car_id;
        public int ref_car_price;
        public Sprite ref_car_sprite;
        public Image ref_car_image;
        public GameObject model;
    }

    public car_Details[] ref_car_Details;

    public GameObject Buy_Popup;
    public GameObject buy_success;
    public GameObject buy_fail;
    public GameObject Video_Btn;

    public GameObject Video_Dialouge;
    public GameObject loadingScreen;
    void Car_lock_Settings()
    {
        // Starts at 1, leaving entry 0's tint as it is.
        for (int i = 1; i < ref_car_Details.Length; i++)
        {
            if (PlayerPrefs.GetInt(ref_car_Details[i].ref_car_name,0) == 1 )
            {
                ref_car_Details[i].ref_car_image.color = Color.magenta;
            }
            else
            {
                ref_car_Details[i].ref_car_image.color = Color.black;
            }
        }
    }
    void click_Car_Effect()
    {
        for (int i = 0; i < ref_car_Details.Length; i++)
        {
            if (PlayerPrefs.GetInt(ref_car_Details[i].ref_car_name,0) == 1)
            {
                ref_car_Details[i].ref_car_image.color = Color.magenta;
            }
            else
            {
                ref_car_Details[i].ref_car_image.color = Color.black;
            }
        }
        ref_car_Details[current_Car].ref_car_image.color = Color.cyan;
    }
    public void click_Car(int carno)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        car_Name.text = ref_car_Details[carno].ref_car_name;
        Car_Image.sprite = ref_car_Details[carno].ref_car_sprite;
        // When called from the pager, current_Car already equals carno, so the model is hidden and
        // shown again and stays visible; e.g. next from car 2 shows model 3, then this hides and
        // reshows model 3.
        previous_Car = current_Car;
        
            ref_car_Details[previous_Car].model.SetActive(false);
            current_Car = carno;
            ref_car_Details[current_Car].model.SetActive(true);

        car_price.text = ref_car_Details[carno].ref_car_price.ToString();
        temp_car_no = ref_car_Details[carno].ref_car_id;

        Singleton<Game_Controller>.Instance.active_Car_no = carno;
        
        // These button states last only until the next Update, which applies the same rule to
        // temp_car_no.
        if (Singleton<Game_Controller>.Instance.ref_MainMenuUI.isplaypressed == true)
        {
            if (PlayerPrefs.GetInt(ref_car_Details[carno].ref_car_name,0) == 1)
            {
                play_Btn.SetActive(true);
                Buy_Car.SetActive(false);
            }
            else
            {
                play_Btn.SetActive(false);
                Buy_Car.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(ref_car_Details[carno].ref_car_name,0) == 1)
            {
                play_Btn.SetActive(false);
                Buy_Car.SetActive(false);

            }
            else
            {
                play_Btn.SetActive(false);
                Buy_Car.SetActive(true);
            }
        }
        click_Car_Effect();
    }
   
    public void buy_Car_Btn()
    {
        ref_car_Details[current_Car].model.SetActive(false);
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // Reads the balance straight from the "Gold" key and compares it with the price of the car
        // at temp_car_no.
        int totalgold = PlayerPrefs.GetInt("Gold",0);
        int cartoconsume = ref_car_Details[temp_car_no].ref_car_price;
        // Gold equal to the price is enough, e.g. 500 gold buys a 500 car.
        if (totalgold >= cartoconsume)
        {
            Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold(cartoconsume);
            // Marks the car owned under its name key, so from the next frame Update no longer
            // offers Buy for it.
            PlayerPrefs.SetInt(ref_car_Details[temp_car_no].ref_car_name,1);
            Buy_Popup.SetActive(true);
            buy_success.SetActive(true);
            ramp.SetActive(false);
            buy_fail.SetActive(false);
        }
        else
        {
            Buy_Popup.SetActive(true);
            buy_success.SetActive(false);
            buy_fail.SetActive(true);
            ramp.SetActive(false);
        }
    }



    void Start()
    {
        newlight.SetActive(true);
        // Entry 0 is the free car, owned from the first start.
        if (PlayerPrefs.GetInt(ref_car_Details[0].ref_car_name, 0) == 0)
        {
            PlayerPrefs.SetInt(ref_car_Details[0].ref_car_name, 1);
        }

        // Selects car 0 first, which shows its model and tints, then hides the popup, loading
        // screen and Buy button; car 0 was just marked owned, so Update keeps Buy hidden.
        click_Car(0);
        Buy_Popup.SetActive(false);
        loadingScreen.SetActive(false);
        Buy_Car.SetActive(false);

        Car_lock_Settings();
        click_Car_Effect();
    }
    void Update()
    {
        // Play shows only when isplaypressed is set and the selected car is owned; Buy shows for
        // any unowned car; an owned car outside play mode shows neither.
        if (Singleton<Game_Controller>.Instance.ref_MainMenuUI.isplaypressed == true)
        {
            if (PlayerPrefs.GetInt(ref_car_Details[temp_car_no].ref_car_name,0) == 1)
            {
                play_Btn.SetActive(true);
                Buy_Car.SetActive(false);
            }
            else
            {
                play_Btn.SetActive(false);
                Buy_Car.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(ref_car_Details[temp_car_no].ref_car_name,0) == 1)
            {
                play_Btn.SetActive(false);
                Buy_Car.SetActive(false);
            }
            else
            {
                play_Btn.SetActive(false);
                 Buy_Car.SetActive(true);
            }
        }
    }
    public void other_buttons_Clicks(string btn_name)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        switch (btn_name)
        {
            case "Cancel":
                ref_car_Details[current_Car].model.SetActive(true);
                Car_Image.sprite = ref_car_Details[current_Car].ref_car_sprite;
                Buy_Popup.SetActive(false);
                buy_success.SetActive(false);
                buy_fail.SetActive(false);
                ramp.SetActive(true);

                // Reselects the last chosen car so its model, widgets and tints come back after
                // the popup.
                click_Car(temp_car_no);
                Car_lock_Settings();

                break;
            case "Store":
                Singleton<Game_Controller>.Instance.ref_UIScreens.setScreen(4);
                break;

            case "Video":
                Video_Dialouge.SetActive(true);
                break;
            case "Play":
                // Hides the model, ramp and light and shows the loading screen.
                ref_car_Details[current_Car].model.SetActive(false);
                ramp.SetActive(false);
                newlight.SetActive(false);
                loadingScreen.SetActive(true);
                break;
            default:
                break;
        }
    }

    public void next_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        int temp_current_car = current_Car;
        current_Car = current_Car + 1;
        // With three cars, index 2 steps to 3, which wraps to 0.
        if (current_Car > ref_car_Details.Length - 1)
        {
            current_Car = 0;
        }
        if (current_Car == 0)
        {
            // After a wrap the model to hide is the one saved in temp_current_car, since
            // current_Car - 1 would be -1.
            ref_car_Details[temp_current_car].model.SetActive(false);
            ref_car_Details[current_Car].model.SetActive(true);
        }
        else
        {
            ref_car_Details[current_Car - 1].model.SetActive(false);
            ref_car_Details[current_Car].model.SetActive(true);
        }
        click_Car(current_Car);
    }
    public void previous_button()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        int temp_current_car = current_Car;
        current_Car = current_Car - 1;
        // Stepping back from 0 wraps to the last car, e.g. 0 becomes 4 with five cars.
        if (current_Car < 0)
        {
            current_Car = ref_car_Details.Length - 1;
        }
        if (current_Car == ref_car_Details.Length - 1 )
        {
            ref_car_Details[ref_car_Details.Length-1].model.SetActive(true);
            ref_car_Details[temp_current_car].model.SetActive(false);
           
        }
        else
        {
            ref_car_Details[current_Car].model.SetActive(true);
            ref_car_Details[temp_current_car].model.SetActive(false);

        }

        click_Car(current_Car);
    }
}
