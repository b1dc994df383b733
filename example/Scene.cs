/*
 * Builds the tree Scene > Game_Controller and Canvas > five screens, fills every reference the
 * scripts read, then shows screen 0 and runs one frame. The controller object stays active. Each
 * component added to it therefore wakes at once, and Game_Controller becomes the Singleton
 * instance before any screen exists. Each screen is hidden as soon as it is created, so behaviours
 * placed on it get Awake and OnEnable only when setScreen shows it. Screen numbers follow the
 * canvas children's order, which is the order of the Screen calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as the editor would hold it, built in code: the controller object and five screens
/// (0 main menu, 1 car picker, 2 missions, 3 loading, 4 store), every inspector field filled.
/// Building it loads it: screen 0 is shown (OnEnable) and the first frame runs (Start, Update).
/// </summary>
public class Scene
{
    /// <summary>
    /// The top of the tree; RunFrame and Find both start here.
    /// </summary>
    public readonly GameObject root = new GameObject("Scene");
    public readonly GameObject canvas;
    public readonly Game_Controller controller;
    public readonly tittle_Change_Sprite title;
    public readonly MainMenuUI mainMenu;
    public readonly car_selection_Handler cars;
    public readonly change_Mission_Sprites missions;
    public readonly Store_Selection_Handler store;
    public readonly Change_Weapons_Button weaponButtons;

    static readonly string[] languages = { "English", "Chinese", "Dutch", "Japanese", "Portuguese", "French", "Arabic" };
    /// <summary>
    /// Each list feeds both the store inventory and the handlers' details, so names and prices
    /// agree in both places, and the names double as PlayerPrefs keys.
    /// </summary>
    static readonly (string name, int price)[] carList = { ("Jeep", 0), ("Truck", 500), ("Racer", 1000) };
    static readonly (string name, int price)[] weaponList = { ("Pistol", 0), ("Shotgun", 300), ("Rifle", 500), ("Sniper", 800) };
    static readonly (string name, int price)[] medikitList = { ("Small Medikit", 100), ("Large Medikit", 250) };

    public Scene()
    {
        // Root is active, so AddComponent sends Awake at once and Game_Controller takes the
        // Singleton instance here.
        GameObject controllerObject = new GameObject("Game_Controller", root);
        controller = controllerObject.AddComponent<Game_Controller>();
        controller.ref_soundController = controllerObject.AddComponent<SoundController>();
        controller.ref_soundController.ref_AudioSource = controllerObject.AddComponent<AudioSource>();
        // The clip's name is what a button sound prints.
        controller.ref_soundController.btn_Clip = new AudioClip { name = "button click" };
        controller.ref_Store_Inventory = controllerObject.AddComponent<Store_Inventroy>();
        // Inventory type 0 is medikits and type 1 is weapons; Store_ScreenUI reads type 0 when
        // buying a medikit.
        controller.ref_Store_Inventory.ref_Inventory_Types = new[] { Inventory(medikitList), Inventory(weaponList) };
        controller.ref_UIScreens = controllerObject.AddComponent<UIScreens>();

        canvas = new GameObject("Canvas", root);
        GameObject menuScreen = Screen("MainMenu");
        title = menuScreen.AddComponent<tittle_Change_Sprite>();
        title.Tittle_Image = Child<Image>(menuScreen, "Title");
        // One title sprite per language, in the order of the languages array.
        title.tittle_Sprites = languages.Select(l => new Sprite { name = "Title_" + l }).ToArray();
        mainMenu = controller.ref_MainMenuUI = menuScreen.AddComponent<MainMenuUI>();

        GameObject carScreen = Screen("CarSelection");
        cars = carScreen.AddComponent<car_selection_Handler>();
        cars.car_Name = Child<Text>(carScreen, "CarName");
        cars.Car_Image = Child<Image>(carScreen, "CarImage");
        cars.Buy_Car = new GameObject("Buy", carScreen);
        cars.car_price = Child<Text>(cars.Buy_Car, "Price");
        cars.play_Btn = new GameObject("Play", carScreen);
        cars.ramp = new GameObject("Ramp", carScreen);
        cars.newlight = new GameObject("Light", carScreen);
        // Car ids are array positions: Jeep 0 costs 0, Truck 1 costs 500, Racer 2 costs 1000; each
        // model starts hidden and each button image carries the car's sprite name.
        cars.ref_car_Details = carList.Select((c, i) => new car_selection_Handler.car_Details
        {
            ref_car_name = c.name, ref_car_id = i, ref_car_price = c.price,
            ref_car_sprite = new Sprite { name = c.name },
            ref_car_image = Child<Image>(carScreen, "CarButton" + i, c.name),
            model = Hidden(new GameObject("Model_" + c.name, carScreen)),
        }).ToArray();
        cars.Buy_Popup = Hidden(new GameObject("BuyPopup", carScreen));
        cars.buy_success = Child<Text>(cars.Buy_Popup, "Success").gameObject;
        cars.buy_fail = Child<Text>(cars.Buy_Popup, "Fail").gameObject;
        cars.Video_Btn = new GameObject("VideoButton", carScreen);
        cars.Video_Dialouge = Hidden(new GameObject("VideoDialogue", carScreen));

        GameObject missionScreen = Screen("Missions");
        missions = missionScreen.AddComponent<change_Mission_Sprites>();
        // Three hidden pages, Mission1 to Mission3, stored as their GameObjects, so index 0 is
        // Mission1.
        missions.mission_Sprites = Enumerable.Range(1, 3).Select(i => Hidden(Child<Image>(missionScreen, "Mission" + i, "Mission" + i).gameObject)).ToArray();

        // The loading screen is both screens[3] and the car picker's loading target.
        cars.loadingScreen = Screen("Loading");

        GameObject storeScreen = Screen("Store");
        store = storeScreen.AddComponent<Store_Selection_Handler>();
        storeScreen.AddComponent<Store_ScreenUI>();
        weaponButtons = storeScreen.AddComponent<Change_Weapons_Button>();
        store.ref_store_Setting = controller.ref_Store_Inventory;
        store.Object_name = Child<Text>(storeScreen, "ObjectName");
        store.Object_Image = Child<Image>(storeScreen, "ObjectImage");
        store.Buy_Objects = new GameObject("Buy", storeScreen);
        store.object_price = Child<Text>(store.Buy_Objects, "Price");
        store.Continue_Btn = new GameObject("Continue", storeScreen);
        weaponButtons.weapons_Buttons = new[] { Hidden(new GameObject("WeaponGroup0", storeScreen)), Hidden(new GameObject("WeaponGroup1", storeScreen)) };
        // Weapon i sits under group i / 2: Pistol and Shotgun in group 0, Rifle and Sniper in
        // group 1.
        store.ref_weapons_Details = weaponList.Select((w, i) => new Store_Selection_Handler.weapons_Details
        {
            ref_weapon_name = w.name, ref_weapon_id = i, ref_price = w.price,
            ref_weapon_sprite = new Sprite { name = w.name },
            ref_weapon_image = Child<Image>(weaponButtons.weapons_Buttons[i / 2], "Weapon" + i, w.name),
        }).ToArray();
        store.ref_Medikit_Details = medikitList.Select((m, i) => new Store_Selection_Handler.Medikit_Details
        {
            ref_medikit_name = m.name, ref_medikit_id = i, ref_medikit_price = m.price,
            ref_medikit_sprite = new Sprite { name = m.name },
            ref_medikit_image = Child<Image>(storeScreen, "Medikit" + i, m.name),
        }).ToArray();
        store.ref_buy_Popup = new GameObject("BuyPopup", storeScreen);
        store.ref_comp_buy_Popup = Child<Text>(store.ref_buy_Popup, "Done").gameObject;
        store.ref_fail_buy_Popup = Child<Text>(store.ref_buy_Popup, "Fail").gameObject;

        // Taken from the canvas children in creation order: MainMenu 0, CarSelection 1, Missions
        // 2, Loading 3, Store 4; creating a screen earlier would renumber the rest.
        controller.ref_UIScreens.screens = canvas.children.ToArray();
        controller.ref_UIScreens.setScreen(0);
        // Only the controller object and screen 0 are active now, so this frame runs Start for
        // them alone.
        root.RunFrame();
    }

    static Store_Inventroy.Inventory_Type Inventory((string name, int price)[] items)
    {
        return new Store_Inventroy.Inventory_Type
        {
            ref_Inventory_Sub_Types = items.Select(i => new Store_Inventroy.Inventory_Sub_Type { inventory_Sub_name = i.name, price = i.price }).ToArray(),
        };
    }

    /// <summary>
    /// Screens hang under the canvas and start hidden.
    /// </summary>
    GameObject Screen(string name)
    {
        return Hidden(new GameObject(name, canvas));
    }

    /// <summary>
    /// Returns its argument so a construction can be wrapped inline.
    /// </summary>
    static GameObject Hidden(GameObject gameObject)
    {
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>A child with a Text showing its name, or an Image with a blank sprite so named.</summary>
    static T Child<T>(GameObject parent, string name, string sprite = null) where T : Component, new()
    {
        // A Text starts out reading its own name, such as "Price", until a script writes it; an
        // Image gets a sprite only when a sprite name is given, otherwise it stays null and prints
        // as blank.
        T component = new GameObject(name, parent).AddComponent<T>();
        if (component is Text text)
            text.text = name;
        if (component is Image image && sprite != null)
            image.sprite = new Sprite { name = sprite };
        return component;
    }

    /// <summary>The object of that name, looked for below the root.</summary>
    public GameObject Find(string name, GameObject from = null)
    {
        // Depth-first in child order, first match wins; names repeat, so Find("Buy") reaches the
        // car screen's Buy before the store's.
        foreach (GameObject child in (from ?? root).children)
        {
            GameObject found = child.name == name ? child : Find(name, child);
            if (found != null)
                return found;
        }
        return null;
    }
}
