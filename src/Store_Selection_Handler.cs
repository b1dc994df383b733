/*
 * Drives the store panel's weapon and medikit tabs: Clicks_Handler switches tabs, Click_weapon and
 * click_Medikit fill the shared name, image and price widgets, and Buy_Click acts on whichever tab
 * isweaponactive marks. Weapon ownership is read from PlayerPrefs, keyed by the sub-type names of
 * inventory type 1 on ref_store_Setting with 1 meaning owned, and it drives both the Buy or
 * Continue buttons and the tile tint. Tiles are white when owned, black when not and gray when
 * selected, and temp_weapon_no and temp_medikit_no keep the last picks for Buy_Click.
 */
using UnityEngine;
using UnityEngine.UI;
public class Store_Selection_Handler : MonoBehaviour
{
  
    public Text Object_name;
    public Image Object_Image;
    public GameObject Buy_Objects;
    public Text object_price;
    /// <summary>
    /// Holds a ref_weapon_id, which the code also uses as an index into ref_weapons_Details and the
    /// inventory sub-types, so ids must match array positions.
    /// </summary>
    private int temp_weapon_no;
    private int temp_medikit_no;

    [HideInInspector]
    public bool isweaponactive;

    [System.Serializable]
    public class weapons_Details
    {
        public string ref_weapon_name;
        public int ref_weapon_id;
        public int ref_price;
        public Sprite ref_weapon_sprite;
        public Image ref_weapon_image;
    }

    public Store_Inventroy ref_store_Setting;
    public GameObject Continue_Btn;

    public weapons_Details[] ref_weapons_Details;


    //Medikit
    [System.Serializable]
    public class Medikit_Details
    {
        public string ref_medikit_name;
        public int ref_medikit_id;
        public int ref_medikit_price;
        public Sprite ref_medikit_sprite;
        public Image ref_medikit_image;
    }
    public Medikit_Details[] ref_Medikit_Details;

    /// <summary>
    /// Indexes into ref_Medikit_Details, used to move the gray highlight from the old tile to the
    /// new one.
    /// </summary>
    private int previous_medikit;
    private int current_medikit;

    public GameObject ref_buy_Popup;
    public GameObject ref_fail_buy_Popup;
    public GameObject ref_comp_buy_Popup;

    void OnEnable()
    {
        // Set before Clicks_Handler so the highlight passes inside it and after it already point
        // at entry 1, the tab's default weapon.
        temp_weapon_no = 1;
        Clicks_Handler("Weapon");
        click_Weapon_Effect();
    }
    void Start()
    {
        // Start runs once, after the first OnEnable, so the popups begin hidden.
        ref_buy_Popup.SetActive(false);
        ref_fail_buy_Popup.SetActive(false);
        ref_comp_buy_Popup.SetActive(false);

        // Seeds active_weapon_no with 2, the value Click_weapon stores for entry 1, matching the
        // tab's default selection.
        Singleton<Game_Controller>.Instance.active_weapon_no = 2;
    }
    void Update()
    {

    }
    public void Click_weapon(int weapon_no)
    {

        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // Stored one above the array index, e.g. clicking entry 3 stores 4.
        Singleton<Game_Controller>.Instance.active_weapon_no = weapon_no+1;
        Object_name.text = ref_weapons_Details[weapon_no].ref_weapon_name;
        Object_Image.sprite = ref_weapons_Details[weapon_no].ref_weapon_sprite;
        Object_Image.SetNativeSize();

        // The id, not weapon_no, becomes the selection that Buy_Click will charge and unlock.
        temp_weapon_no = ref_weapons_Details[weapon_no].ref_weapon_id;
        if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[weapon_no].inventory_Sub_name,0) == 1)
        {
            ref_weapons_Details[weapon_no].ref_weapon_image.color = Color.white;
            Continue_Btn.SetActive(true);
            Buy_Objects.SetActive(false);
        }
        else
        {
            Continue_Btn.SetActive(false);
            ref_weapons_Details[weapon_no].ref_weapon_image.color = Color.black;
            object_price.text = ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[weapon_no].price.ToString();
            Buy_Objects.SetActive(true);
        }
        // Recolours every tile from ownership and then grays the selection, overriding the white
        // or black set just above.
        click_Weapon_Effect();
    }

    void click_Weapon_Effect()
    {
        // Starts at 1, so entry 0 keeps whatever colour it already has.
        for (int i = 1; i < ref_weapons_Details.Length; i++)
        {
            if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].inventory_Sub_name,0) == 1)
            {
                ref_weapons_Details[i].ref_weapon_image.color = Color.white;
            }
            else
            {
                ref_weapons_Details[i].ref_weapon_image.color = Color.black;
            }
        }
        ref_weapons_Details[temp_weapon_no].ref_weapon_image.color = Color.gray;
    }
    public void click_Medikit(int medikitno)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        Object_name.text = ref_Medikit_Details[medikitno].ref_medikit_name;
        Object_Image.sprite = ref_Medikit_Details[medikitno].ref_medikit_sprite;
        Object_Image.SetNativeSize();

        temp_medikit_no = ref_Medikit_Details[medikitno].ref_medikit_id;

        object_price.text = ref_Medikit_Details[medikitno].ref_medikit_price.ToString();

        // Whitens the tile picked before and grays the new one; on the first click both indices
        // are 0.
        previous_medikit = current_medikit;
        ref_Medikit_Details[previous_medikit].ref_medikit_image.color = Color.white;
        current_medikit = medikitno;
        ref_Medikit_Details[current_medikit].ref_medikit_image.color = Color.gray;
    }

    public void Basic_Store_Settings()
    {
        // Continue_Btn is set on every pass, so after the loop it reflects the last entry's
        // ownership, unless the selected weapon is owned, which forces it on and hides
        // Buy_Objects.
        for (int i = 0; i < ref_weapons_Details.Length; i++)
        {
            if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[i].inventory_Sub_name,0) == 1)
            {
                ref_weapons_Details[i].ref_weapon_image.color = Color.white;
                Continue_Btn.SetActive(true);
            }
            else
            {
                Continue_Btn.SetActive(false);
                ref_weapons_Details[i].ref_weapon_image.color = Color.black;
            }
            if (PlayerPrefs.GetInt(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[temp_weapon_no].inventory_Sub_name,0) == 1)
            {
                Buy_Objects.SetActive(false);
                Continue_Btn.SetActive(true);
            }
        }
        click_Weapon_Effect();
        // Repaints the medikit highlight from the stored indices so it survives a weapon-tab
        // refresh.
        ref_Medikit_Details[previous_medikit].ref_medikit_image.color = Color.white;
        ref_Medikit_Details[current_medikit].ref_medikit_image.color = Color.gray;
    }


    public void Buy_Click()
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // On the weapon path the price check and the unlock calls on ref_Store_Inventory all use
        // temp_weapon_no, then the shared popup opens with either the success or the failure
        // panel.
        if (isweaponactive)
        {
            if (Singleton<Game_Controller>.Instance.ref_Store_Inventory.isValidPurchase(ref_weapons_Details[temp_weapon_no].ref_price))
            {
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_WeaponsList(temp_weapon_no);
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.Consume_Total_Gold(ref_weapons_Details[temp_weapon_no].ref_price);
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.unlockWeapon(ref_store_Setting.gameObject.GetComponent<Store_Inventroy>().ref_Inventory_Types[1].ref_Inventory_Sub_Types[temp_weapon_no].inventory_Sub_name);
              
                Singleton<Game_Controller>.Instance.ref_Store_Inventory.UpdateGunStatus();
                ref_buy_Popup.SetActive(true);
                ref_fail_buy_Popup.SetActive(false);
                ref_comp_buy_Popup.SetActive(true);
            }
            else
            {
                ref_buy_Popup.SetActive(true);
                ref_fail_buy_Popup.SetActive(true);
                ref_comp_buy_Popup.SetActive(false);
            }
        }
        else
        {
            // Medikit purchases are handed to the Store_ScreenUI on this same object, with the
            // medikit id as argument.
            GetComponent<Store_ScreenUI>().SubItemClicked(temp_medikit_no);
        }
        Debug.Log("Weapon clicked and its ready to buy");
    }
    public void Clicks_Handler(string Btn_name)
    {
        switch (Btn_name)
        {
            case "Weapon":
                isweaponactive = true;

                	Basic_Store_Settings();

                // Shows Continue and hides Buy after Basic_Store_Settings, so the tab opens on
                // entry 1 with those buttons whatever its PlayerPrefs state.
                Continue_Btn.SetActive(true);
                Object_name.text = ref_weapons_Details[1].ref_weapon_name;
                Object_Image.sprite = ref_weapons_Details[1].ref_weapon_sprite;
                Object_Image.SetNativeSize();

                ref_weapons_Details[1].ref_weapon_image.color = Color.gray;
                Buy_Objects.SetActive(false);

                 break;
            case "Medikit":
                isweaponactive = false;
                Buy_Objects.SetActive(true);
                Continue_Btn.SetActive(false);
                Object_name.text = ref_Medikit_Details[0].ref_medikit_name;
                Object_Image.sprite = ref_Medikit_Details[0].ref_medikit_sprite;
                Object_Image.SetNativeSize();
                object_price.text = ref_Medikit_Details[0].ref_medikit_price.ToString();
                temp_medikit_no = ref_Medikit_Details[0].ref_medikit_id;
                // Both old selections are cleared before entry 0 is greyed as the default medikit
                // and becomes the current one.
                ref_Medikit_Details[previous_medikit].ref_medikit_image.color = Color.white;
                ref_Medikit_Details[current_medikit].ref_medikit_image.color = Color.white;
                ref_Medikit_Details[0].ref_medikit_image.color = Color.gray;
                current_medikit = 0;

                break;
        }
    }
}
