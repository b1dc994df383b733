/*
 * Exercises the built scene through the public methods a button would call, checking what is
 * shown, the text and colours it carries, and what lands in PlayerPrefs. Each test starts from
 * cleared PlayerPrefs and a fresh scene. Screens open through setScreen followed by a frame, so
 * newly shown behaviours run Start. Visibility is judged by activeInHierarchy, so an object under
 * a hidden screen counts as not shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share PlayerPrefs and the singleton, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job, through the scene as the start builds it.</summary>
public class SceneTests
{
    /// <summary>
    /// Built anew for each test, since xUnit creates one class instance per test.
    /// </summary>
    Scene scene;

    public SceneTests()
    {
        // PlayerPrefs is static, so without the clear an earlier test's gold or flags would reach
        // this scene's start.
        PlayerPrefs.DeleteAll();
        scene = new Scene();
    }

    /// <summary>
    /// The frame after switching runs Start for behaviours just shown and Update for all active
    /// ones, as the console does after a command.
    /// </summary>
    void Show(int screen)
    {
        scene.controller.ref_UIScreens.setScreen(screen);
        scene.root.RunFrame();
    }

    /// <summary>
    /// Indexes of the visible objects, e.g. { 2 } when only the third shows; a hidden parent hides
    /// them too.
    /// </summary>
    static int[] Shown(GameObject[] objects)
    {
        return Enumerable.Range(0, objects.Length).Where(i => objects[i].activeInHierarchy).ToArray();
    }

    /// <summary>
    /// The visible car models, by car id.
    /// </summary>
    int[] ShownModels()
    {
        return Shown(scene.cars.ref_car_Details.Select(c => c.model).ToArray());
    }

    [Fact]
    public void TitleFollowsTheSavedLanguage()
    {
        PlayerPrefs.SetString("setlanguage", "Japanese");
        // Each new Scene reads the saved language, and building it also makes its controller the
        // Singleton instance in place of the test's own scene's.
        Assert.Equal("Title_Japanese", new Scene().title.Tittle_Image.sprite.name);
        // A name outside the language list is expected to fall back to the first, English.
        PlayerPrefs.SetString("setlanguage", "Klingon");
        Assert.Equal("Title_English", new Scene().title.Tittle_Image.sprite.name);
    }

    [Fact]
    public void MissionPagesWrapAtBothEnds()
    {
        Show(2);
        GameObject[] pages = scene.missions.mission_Sprites;
        Assert.Equal(new[] { 0 }, Shown(pages));
        // Back from page 0 wraps to the last page, 2, and Next from 2 wraps to 0.
        scene.missions.Back_button();
        Assert.Equal(new[] { 2 }, Shown(pages));
        scene.missions.Next_button();
        Assert.Equal(new[] { 0 }, Shown(pages));
        scene.missions.Next_button();
        Assert.Equal(new[] { 1 }, Shown(pages));
    }

    [Fact]
    public void WeaponButtonGroupsWrapAtBothEnds()
    {
        Show(4);
        GameObject[] groups = scene.weaponButtons.weapons_Buttons;
        // Back from the first group wraps to group 1 of the two.
        scene.weaponButtons.Back_button();
        Assert.Equal(new[] { 1 }, Shown(groups));
        scene.weaponButtons.Next_button();
        Assert.Equal(new[] { 0 }, Shown(groups));
        scene.weaponButtons.Next_button();
        Assert.Equal(new[] { 1 }, Shown(groups));
    }

    [Fact]
    public void StoreOpensOnWeaponOneAndShowsContinueOrBuy()
    {
        Show(4);
        Assert.Equal("Shotgun", scene.store.Object_name.text);
        // The store is expected to open on Shotgun, with its button image gray.
        Assert.Equal(Color.gray, scene.store.ref_weapons_Details[1].ref_weapon_image.color);

        // Rifle is not unlocked, so Buy with its price of 500 is expected in place of Continue.
        scene.store.Click_weapon(2);
        Assert.True(scene.store.Buy_Objects.activeSelf);
        Assert.False(scene.store.Continue_Btn.activeSelf);
        Assert.Equal("500", scene.store.object_price.text);
        Assert.Equal(3, scene.controller.active_weapon_no);

        // A flag of 1 under the weapon's name marks it unlocked, which brings Continue back.
        PlayerPrefs.SetInt("Rifle", 1);
        scene.store.Click_weapon(2);
        Assert.False(scene.store.Buy_Objects.activeSelf);
        Assert.True(scene.store.Continue_Btn.activeSelf);
    }

    [Fact]
    public void BuyingAWeaponNeedsEnoughGold()
    {
        Show(4);
        // 600 gold buys Rifle at 500, leaving 100 and saving weapon number 2 in WeaponsList;
        // Sniper at 800 then exceeds 100, so nothing changes and only the fail panel shows.
        PlayerPrefs.SetInt("Gold", 600);
        scene.store.Click_weapon(2);
        scene.store.Buy_Click();
        Assert.Equal(1, PlayerPrefs.GetInt("Rifle"));
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("2", PlayerPrefs.GetString("WeaponsList"));
        Assert.True(scene.store.ref_comp_buy_Popup.activeSelf);

        scene.store.Click_weapon(3);
        scene.store.Buy_Click();
        Assert.Equal(0, PlayerPrefs.GetInt("Sniper"));
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.True(scene.store.ref_fail_buy_Popup.activeSelf);
        Assert.False(scene.store.ref_comp_buy_Popup.activeSelf);
    }

    [Fact]
    public void MedikitTabShowsTheChosenMedikit()
    {
        Show(4);
        // Opening the medikit tab is expected to show entry 0, Small Medikit at 100.
        scene.store.Clicks_Handler("Medikit");
        Assert.Equal("Small Medikit", scene.store.Object_name.text);
        Assert.Equal("100", scene.store.object_price.text);
        Assert.True(scene.store.Buy_Objects.activeSelf);

        scene.store.click_Medikit(1);
        Assert.Equal("Large Medikit", scene.store.Object_name.text);
        Assert.Equal("250", scene.store.object_price.text);
        // The chosen medikit's image turns gray and the other one white.
        Assert.Equal(Color.gray, scene.store.ref_Medikit_Details[1].ref_medikit_image.color);
        Assert.Equal(Color.white, scene.store.ref_Medikit_Details[0].ref_medikit_image.color);

        // After the tab is reopened on entry 0, choosing entry 1 again clears entry 0.
        scene.store.Clicks_Handler("Weapon");
        scene.store.Clicks_Handler("Medikit");
        scene.store.click_Medikit(1);
        Assert.Equal(Color.white, scene.store.ref_Medikit_Details[0].ref_medikit_image.color);
    }

    [Fact]
    public void BuyingAMedikitCountsItAndTakesGold()
    {
        Show(4);
        // 350 gold: Large Medikit at 250 leaves 100, Small Medikit at 100 leaves 0, and a third
        // buy fails, so the count stays 1.
        PlayerPrefs.SetInt("Gold", 350);
        scene.store.Clicks_Handler("Medikit");
        scene.store.click_Medikit(1);
        scene.store.Buy_Click();
        Assert.Equal(1, PlayerPrefs.GetInt("Large Medikit"));
        Assert.Equal(100, PlayerPrefs.GetInt("Gold"));
        Assert.True(scene.store.ref_comp_buy_Popup.activeSelf);

        // Reopening the tab shows medikit 0, and Buy buys that one.
        scene.store.Clicks_Handler("Weapon");
        scene.store.Clicks_Handler("Medikit");
        scene.store.Buy_Click();
        Assert.Equal(1, PlayerPrefs.GetInt("Small Medikit"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));

        scene.store.Buy_Click();
        Assert.Equal(1, PlayerPrefs.GetInt("Small Medikit"));
        Assert.True(scene.store.ref_fail_buy_Popup.activeSelf);
        Assert.False(scene.store.ref_comp_buy_Popup.activeSelf);
    }

    [Fact]
    public void CarPickerWrapsAndShowsPlayOnlyAfterTheMainMenusPlay()
    {
        // Opened directly, without the main menu's Play, the picker is expected to hide Play.
        Show(1);
        Assert.Equal(new[] { 0 }, ShownModels());
        Assert.False(scene.cars.play_Btn.activeSelf);
        Assert.False(scene.cars.Buy_Car.activeSelf);

        // The main menu's Play sets isplaypressed and opens screen 1; Play is checked only after
        // the next frame.
        scene.mainMenu.Play_Btn();
        scene.root.RunFrame();
        Assert.True(scene.cars.play_Btn.activeSelf);

        // Previous from car 0 wraps to car 2, Racer, which is not owned, so Buy with 1000 replaces
        // Play.
        scene.cars.previous_button();
        scene.root.RunFrame();
        Assert.Equal(new[] { 2 }, ShownModels());
        Assert.True(scene.cars.Buy_Car.activeSelf);
        Assert.False(scene.cars.play_Btn.activeSelf);
        Assert.Equal("1000", scene.cars.car_price.text);

        scene.cars.next_button();
        Assert.Equal(new[] { 0 }, ShownModels());
        scene.cars.next_button();
        Assert.Equal(new[] { 1 }, ShownModels());
        Assert.Equal("Truck", scene.cars.car_Name.text);
    }

    [Fact]
    public void BuyingACarNeedsGoldEqualToItsPrice()
    {
        // The main menu's Play opens the car picker itself, so no Show is needed.
        scene.mainMenu.Play_Btn();
        scene.root.RunFrame();
        // 500 gold exactly matches the Truck's price; the buy is expected to succeed and leave 0.
        PlayerPrefs.SetInt("Gold", 500);
        scene.cars.next_button();
        scene.cars.buy_Car_Btn();
        Assert.True(scene.cars.buy_success.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Truck"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
        scene.root.RunFrame();
        Assert.True(scene.cars.play_Btn.activeSelf);

        // Racer at 1000 against 0 gold fails; with the popup up no model is expected to show until
        // Cancel brings Racer's back.
        scene.cars.next_button();
        scene.cars.buy_Car_Btn();
        Assert.True(scene.cars.buy_fail.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Racer"));
        Assert.Empty(ShownModels());

        scene.cars.other_buttons_Clicks("Cancel");
        Assert.Equal(new[] { 2 }, ShownModels());
        Assert.False(scene.cars.Buy_Popup.activeSelf);
    }

    [Fact]
    public void CarPickersOtherButtons()
    {
        Show(1);
        scene.cars.other_buttons_Clicks("Video");
        Assert.True(scene.cars.Video_Dialouge.activeInHierarchy);

        // After Play the loading screen is up and no car model counts as shown.
        scene.cars.other_buttons_Clicks("Play");
        Assert.True(scene.cars.loadingScreen.activeInHierarchy);
        Assert.Empty(ShownModels());

        // Store is expected to switch to screen 4 and open on the first weapon shown, Shotgun.
        scene.cars.other_buttons_Clicks("Store");
        Assert.Equal(new[] { 4 }, Shown(scene.controller.ref_UIScreens.screens));
        Assert.Equal("Shotgun", scene.store.Object_name.text);
    }
}
