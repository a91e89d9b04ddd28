/*
 * Checks the menus and a level's play against the in-memory engine. Each test builds a scene
 * through Scenes, drives it by direct calls or sent messages, and compares what the stubs recorded
 * or the words Scenes.State gives. The ad counters and PlayerPrefs are static and outlive a test,
 * so counters are read before acting and an increase is expected. Play clears PlayerPrefs and
 * seeds the level and earning before Scenes.Level reads them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;

// One class, so xunit runs these one at a time over the engine's static state.
public class GameTests
{
    /// <summary>
    /// steps is how many Route entries to enter, in order: 1 ends after pickup, 4 after delivery.
    /// </summary>
    static GameManager Play(int steps, int level = 0, int earning = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("Earning", earning);
        var m = Scenes.Level();
        foreach (var (who, zone) in Scenes.Route(m).Take(steps))
            Scenes.Enter(who, zone);
        return m;
    }

    [Fact]
    public void MainMenuKeepsTheScreenAwakeAndResetsSteeringToTheWheel()
    {
        // Zero first, so the NeverSleep (-1) seen afterwards comes from Start. Choosing tilt first
        // likewise shows Start setting the wheel back.
        Screen.sleepTimeout = 0;
        var menu = Scenes.MainMenu();
        menu.TiltControls();
        menu.gameObject.SendMessage("Start");
        Assert.Equal((SleepTimeout.NeverSleep, true, false), (Screen.sleepTimeout, RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering));
    }

    [Fact]
    public void PlayShowsAnInterstitialAndLoadsLevelSelection()
    {
        int shown = AdmobScript.instance.interstitialsShown;
        Scenes.MainMenu().Play();
        Assert.Equal((shown + 1, "LevelSelection"), (AdmobScript.instance.interstitialsShown, SceneManager.loadedScene));
    }

    [Fact]
    public void RateAndMoreGameOpenTheStoreAndTheDeveloperPages()
    {
        var menu = Scenes.MainMenu();
        menu.Rate();
        // Only the store paths are checked, not whole addresses.
        Assert.Contains("details?id=", Application.openedURL);
        menu.MoreGame();
        Assert.Contains("developer?id=", Application.openedURL);
        Assert.Equal(2, menu.gameObject.GetComponent<AudioSource>().played);
    }

    [Theory]
    [InlineData("SteeringControls", true, false)]
    [InlineData("TiltControls", false, true)]
    [InlineData("TouchButtonsControls", false, false)]
    public void SettingsPickTheSteeringModeCloseTheDialogAndShowAnAd(string mode, bool wheel, bool tilt)
    {
        var menu = Scenes.MainMenu();
        // Both flags start opposite to the expected ones, so each must be written by the mode
        // chosen.
        RCC_Settings.Instance.useSteeringWheelForSteering = !wheel;
        RCC_Settings.Instance.useAccelerometerForSteering = !tilt;
        menu.Setting();
        Assert.True(menu.SettingDialog.activeSelf);
        int ads = UnityAdsHelper.adsShown;
        menu.gameObject.SendMessage(mode);
        Assert.Equal((wheel, tilt, false, ads + 1), (RCC_Settings.Instance.useSteeringWheelForSteering,
            RCC_Settings.Instance.useAccelerometerForSteering, menu.SettingDialog.activeSelf, UnityAdsHelper.adsShown));
        // Two clicks: one for opening the dialog and one for the mode.
        Assert.Equal(2, menu.gameObject.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void LevelSelectionSavesTheLevelAndBackLoadsTheMainMenu()
    {
        var selection = Scenes.LevelSelection();
        int ads = UnityAdsHelper.adsShown;
        selection.LevelToLoad(2);
        Assert.Equal((2, "loading", ads + 1), (PlayerPrefs.GetInt("level"), SceneManager.loadedScene, UnityAdsHelper.adsShown));
        selection.back();
        // ads + 2, because leaving the selection shows a second ad after the one from LevelToLoad.
        Assert.Equal(("MainManu", ads + 2, 2), (SceneManager.loadedScene, UnityAdsHelper.adsShown, selection.gameObject.GetComponent<AudioSource>().played));
    }

    /// <summary>
    /// State lists active objects in GameManager's declaration order, then the flags, so these
    /// strings follow that order.
    /// </summary>
    [Fact]
    public void PickupHandsControlToTheAnimal() =>
        Assert.Equal("Truck animalcam animal neonApath Arrow1 animalcontroler kinematic controller animation", Scenes.State(Play(1)));

    /// <summary>
    /// Level 1 makes State check AnimalsLoaded[1]; riding means the animal's parent is the truck.
    /// </summary>
    [Fact]
    public void BoardingHandsControlBackToTheTruckWithTheAnimalRiding() =>
        Assert.Equal("Truck carcam neoncpathDone TruckArrow gas brake controls riding AnimalsLoaded", Scenes.State(Play(2, level: 1)));

    [Fact]
    public void DropOffUnloadsTheAnimalWhereTheTruckBroughtIt()
    {
        var m = Play(2);
        // Captured while the animal rides. With the truck moved to (100, 0, 50), the animal should
        // sit at that point plus the same offset.
        var offset = m.animal.transform.position - m.Truck.transform.position;
        var (truck, cubedone) = Scenes.Route(m)[2];
        Scenes.Enter(truck, cubedone);
        Assert.Equal(cubedone.transform.position + offset, m.animal.transform.position);
        Assert.Equal("Truck animalcam animal neonApathDone Arrow1 animalcontroler kinematic controller animation", Scenes.State(m));
    }

    [Fact]
    public void DeliveryEarns250CoinsAndSavesThem()
    {
        int ads = UnityAdsHelper.adsShown;
        // 1000 saved plus 250 for the delivery gives 1250, both saved and shown.
        var m = Play(4, earning: 1000);
        Assert.Equal((1250, "1250", ads + 1), (PlayerPrefs.GetInt("Earning"), m.coins.text, UnityAdsHelper.adsShown));
        Assert.Equal("Truck carcam animal TruckArrow gas brake controls levelcomplete kinematic", Scenes.State(m));
    }

    [Fact]
    public void CameraFollowsTheLevelsAnimalFromBehind()
    {
        var m = Play(0, level: 2);
        Assert.Same(m.Animals[2].transform, m.animalcam.GetComponent<SmoothFollow>().target);
        // A heading of 90 faces +x, so behind the animal is -x. The camera is expected 10 back, at
        // height 5 and on the same heading. Comparing strings matches at the two decimals ToString
        // prints.
        m.animal.transform.eulerAngles = new Vector3(0, 90, 0);
        Time.deltaTime = 0.02f;
        for (int frame = 0; frame < 300; frame++)
            m.animalcam.SendMessage("LateUpdate");
        var animal = m.animal.transform.position;
        Assert.Equal(new Vector3(animal.x - 10, 5, animal.z).ToString(), m.animalcam.transform.position.ToString());
        Assert.Equal(90, m.animalcam.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void AColliderThatIsNeitherZoneChangesNothing()
    {
        var m = Play(0);
        var before = Scenes.State(m);
        var stranger = new GameObject().AddComponent<Collider>();
        // Sent to both the truck and the animal, so neither script may react to an unknown
        // collider.
        m.Truck.SendMessage("OnTriggerEnter", stranger);
        m.animal.SendMessage("OnTriggerEnter", stranger);
        Assert.Equal((before, 0), (Scenes.State(m), PlayerPrefs.GetInt("Earning")));
    }

    [Fact]
    public void ALevelWithNoEarningSavedStartsAtZero()
    {
        var m = Play(0, earning: 1000);
        PlayerPrefs.DeleteAll();
        // Start is sent again with nothing saved, and the stub's GetInt gives 0 for a missing key.
        m.animal.SendMessage("Start");
        Assert.Equal(0, m.curentearning);
    }

    [Fact]
    public void ALevelOutsideTheArraysThrowsAtTheCameraAndAtTheDropOff()
    {
        // Level 3 is past the three-entry arrays, so building the level is expected to throw.
        Assert.Throws<IndexOutOfRangeException>(() => Play(0, level: 3));
        var m = Play(2);
        // Raised after building, so only the drop-off meets the bad index.
        PlayerPrefs.SetInt("level", 3);
        var (truck, cubedone) = Scenes.Route(m)[2];
        Assert.Throws<IndexOutOfRangeException>(() => Scenes.Enter(truck, cubedone));
    }
}
