/*
 * Plays races on Highway1 and DragLevel2 after reaching them through the menu, garage and level
 * select as a player would. The car controller here has no physics, so tests set the player car's
 * speed and engine rpm directly and read GamePlayManager's reactions from labels, textures,
 * tweens, Time.timeScale and the rival car. Most tests wait 17 s after arriving so the countdown
 * is over before they drive. Each test starts from cleared prefs with a saved best time of 90 s
 * and a chosen number of wins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    /// <summary>Reaches a level as a player does: the menu, the garage and the level select.</summary>
    static GamePlayManager ToRace(int wins, string level = "Highway1")
    {
        PlayerPrefs.DeleteAll();
        // The win count decides whether DragLevel2, which needs 10 wins, can be chosen and is
        // passed to the race.
        PlayerPrefs.SetInt("TotalWins", wins);
        PlayerPrefs.SetInt("Besttime", 90);
        Game.Play("MainMenu", "click GameManager Play", "wait 0.1");
        // DragLevel2 is the level select's second entry, so Next moves to it before Select.
        if (level == "DragLevel2") Game.Run("click LevelSelect next");
        Game.Run("click LevelSelect lvlselecter", "wait 0.1");
        // Fails at once if the level did not load, for example when DragLevel2 is still locked.
        Assert.Equal(level, SceneManager.GetActiveScene().name);
        return Game.Get<GamePlayManager>("GamePlayManager");
    }

    static RCC_CarControllerV3 Car { get { return Game.Get<RCC_CarControllerV3>("PlayerCar"); } }

    /// <summary>
    /// The car keeps these values until braking or NOS changes its speed or a later set replaces
    /// them.
    /// </summary>
    static void Drive(float speed, float rpm)
    {
        Game.Run("set PlayerCar RCC_CarControllerV3 speed " + speed, "set PlayerCar RCC_CarControllerV3 engineRPM " + rpm);
    }

    [Fact]
    public void RaceStartsAfterTheCountdownWithTheClockAndAStrongerRival()
    {
        GamePlayManager game = ToRace(3);
        // Before the countdown ends the race runs at 0.7 time scale, with the chase camera off and
        // no gas button.
        Assert.Equal(0.7f, Time.timeScale);
        Assert.False(Game.Get<Camera>("RCC_Car Camera/Pivot/Camera").enabled);
        Assert.Null(GameObject.Find("Gas"));
        UITexture countdown = Game.Get<UITexture>("UI Root/321/Text");
        Assert.Equal("t3", countdown.mainTexture.name);
        // Countdown textures are expected to go from t3 to t2 after 12 s, to t1 after 1 s more and
        // to tgo after 2.2 s more; at tgo the clock shows its full 90 s and the rival is still
        // held.
        Game.Run("wait 12");
        Assert.Equal("t2", countdown.mainTexture.name);
        Game.Run("wait 1");
        Assert.Equal("t1", countdown.mainTexture.name);
        Game.Run("wait 2.2");
        Assert.Equal("tgo", countdown.mainTexture.name);
        Assert.Equal("Time :90", Game.Get<UILabel>("UI Root/Timeleft/Label").text);
        Assert.NotNull(GameObject.Find("Gas"));
        Assert.False(Game.Get<RCC_AICarController>("RivalCar").enabled);

        // 1.5 s after go, time runs at normal speed, the car camera has replaced the path camera,
        // one second is off the clock and the rival, for a player with 3 wins, is released with
        // torque 150, max speed 6 and a fully opaque material.
        Game.Run("wait 1.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Game.Get<Camera>("RCC_Car Camera/Pivot/Camera").enabled);
        Assert.False(Game.Get<Camera>("New Camera Path/Camera").enabled);
        Assert.Equal("Time :89", Game.Get<UILabel>("UI Root/Timeleft/Label").text);
        RCC_CarControllerV3 rival = Game.Get<RCC_CarControllerV3>("RivalCar");
        Assert.True(Game.Get<RCC_AICarController>("RivalCar").enabled);
        Assert.Equal(150f, rival.engineTorque);
        Assert.Equal(6f, rival.maxspeed);
        Assert.Equal(1f, game.AImaterial.color.a);
    }

    [Fact]
    public void SpeedForcesGearsAndSetsTheSteerAngle()
    {
        ToRace(0);
        Game.Run("wait 17");
        // Each pair is a speed and the gear it should force: 65 gives 1, 125 gives 2, 172 gives 3
        // and 20 goes back to 0.
        foreach (float[] band in new[] { new[] { 65f, 1 }, new[] { 125f, 2 }, new[] { 172f, 3 }, new[] { 20f, 0 } })
        {
            Game.Run("set PlayerCar RCC_CarControllerV3 speed " + band[0], "wait 0.02");
            Assert.Equal((int)band[1], Car.currentGear);
        }
        // At 20 km/h the steer angle is expected at 50 and at 100 km/h at 30; the top-speed label
        // keeps the highest speed set, 172, not the last one.
        Assert.Equal(50f, Car.highspeedsteerAngle);
        Game.Run("set PlayerCar RCC_CarControllerV3 speed 100", "wait 0.02");
        Assert.Equal(30f, Car.highspeedsteerAngle);
        Assert.Equal("172 Km/h", Game.Get<UILabel>("UI Root/Gameover/Topspeed").text);
    }

    [Fact]
    public void GearChangesAreRatedByRpm()
    {
        GamePlayManager game = ToRace(0);
        Game.Run("wait 17");
        UILabel rating = Game.Get<UILabel>("UI Root/Shiftlable/Lable");
        Image shiftLight = Game.Get<Image>("RCCCanvas/Image");

        // Shifts are rated by rpm at the change: 6800 up is Perfect, 6500 up Good, 7200 down Late
        // and 5000 down Early.
        Drive(50, 6800);
        Game.Run("click GamePlayManager GearUp", "wait 0.02");
        Assert.Equal("Perfect Shift", rating.text);
        Assert.Equal(Color.green, rating.color);
        Assert.Equal("green", shiftLight.sprite.name);
        Assert.Equal(1, game.perfectshiftint);
        Assert.Equal(1, Car.currentGear);
        // A perfect shift is expected to fire NOS: 0.72 s after it boostInput is still 5 and speed
        // has passed 50, and 0.4 s later it is back to 0.
        Game.Run("wait 0.7");
        Assert.True(Car.speed > 50);
        Assert.Equal(5f, Car.boostInput);
        Game.Run("wait 0.4");
        Assert.Equal(0f, Car.boostInput);

        Drive(50, 6500);
        Game.Run("click GamePlayManager GearUp", "wait 0.02");
        Assert.Equal("Good Shift", rating.text);
        Assert.Equal(Color.yellow, rating.color);
        Assert.Equal(1, game.goodshiftint);
        // A good shift fires NOS too, and it is expected to be off again 0.62 s after the change.
        Assert.Equal(5f, Car.boostInput);
        Game.Run("wait 0.6");
        Assert.Equal(0f, Car.boostInput);

        Drive(50, 7200);
        Game.Run("click GamePlayManager GearDown", "wait 0.6");
        Assert.Equal("Late Shift", rating.text);
        Assert.Equal(Color.blue, rating.color);
        // The late downshift leaves the gear at 1; the early one fires no boost and leaves both
        // shift counters at 1.
        Assert.Equal(1, Car.currentGear);

        Drive(50, 5000);
        Game.Run("click GamePlayManager GearDown", "wait 0.6");
        Assert.Equal("Early Shift", rating.text);
        Assert.Equal(Color.red, rating.color);
        Assert.Equal(0f, Car.boostInput);
        Assert.Equal(1, game.perfectshiftint);
        Assert.Equal(1, game.goodshiftint);
    }

    [Fact]
    public void ShiftLightWrongWayAndLowTimeShow()
    {
        ToRace(0);
        Game.Run("wait 17");
        // 6000 rpm is expected to light the shift image, and raising speed to 172 to put it out.
        Drive(50, 6000);
        Game.Run("wait 0.2");
        Assert.NotNull(GameObject.Find("Image"));
        Game.Run("set PlayerCar RCC_CarControllerV3 speed 172", "wait 0.1");
        Assert.Null(GameObject.Find("Image"));

        // Moving the car to z = -50 is expected to show the wrong-way label, and 9.5 s left on the
        // clock to turn its label red.
        Game.Run("set PlayerCar Transform position 0,0,-50", "wait 0.02");
        Assert.True(Game.Get<UILabel>("UI Root/Label").gameObject.activeSelf);
        Game.Run("set GamePlayManager GamePlayManager timetoend 9.5", "wait 0.02");
        Assert.Equal(Color.red, Game.Get<UILabel>("UI Root/Timeleft/Label").color);
    }

    [Fact]
    public void WinningShowsTheResultPanelAfterTheCameraSwing()
    {
        GamePlayManager game = ToRace(0);
        Game.Run("wait 30");
        Drive(150, 3000);
        // Race time is the 90 s start minus what is left at the finish, truncated to whole
        // seconds: 56.7 s left gives 90 - 56 = 34 Sec.
        int expected = 90 - (int)game.timetoend;
        // Crossing the line first counts a win, shows the win panel with the next button, slows
        // time to 0.5 and hides the gas button.
        Game.Run("enter Finish PlayerCar");
        Assert.Equal(1, PlayerPrefs.GetInt("TotalWins"));
        Assert.Equal("winpanel", Game.Get<UITexture>("UI Root/Gameover/BG").mainTexture.name);
        Assert.Equal("nextbutton", Game.Get<UITexture>("UI Root/Gameover/Restart").mainTexture.name);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Null(GameObject.Find("Gas"));

        // After 4 s the car has braked to a stop while the result panel is still hidden; after 14
        // s more the camera has swung past 10 degrees and each stat is shown at full scale.
        Game.Run("wait 4");
        Assert.Equal(0f, Car.speed);
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/Gameover").value);
        Game.Run("wait 14");
        Assert.True(Game.Get<Transform>("RCC_Car Camera").eulerAngles.y > 10);
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/Gameover").value);
        foreach (string stat in new[] { "Topspeed", "Totaltime", "Besttime", "Totalwins", "Goodshift", "Perfectshift" })
            Assert.Equal(1f, Game.Get<Transform>("UI Root/Gameover/" + stat).localScale.x);
        Assert.Equal(expected + " Sec", Game.Get<UILabel>("UI Root/Gameover/Totaltime").text);
        Assert.Equal(expected + " Sec", Game.Get<UILabel>("UI Root/Gameover/Besttime").text);
        // With 90 saved, the shorter race time is expected to become the best time.
        Assert.Equal(expected, PlayerPrefs.GetInt("Besttime"));
        Assert.Equal("150 Km/h", Game.Get<UILabel>("UI Root/Gameover/Topspeed").text);
        Assert.Equal("1", Game.Get<UILabel>("UI Root/Gameover/Totalwins").text);
    }

    [Fact]
    public void RivalFirstOrTheClockRunningOutLoses()
    {
        ToRace(0);
        // The rival finishing first is a loss, though the player enters afterwards.
        Game.Run("wait 17", "enter Finish RivalCar", "enter Finish PlayerCar", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalWins"));
        Assert.Equal("losepanel", Game.Get<UITexture>("UI Root/Gameover/BG").mainTexture.name);
        Assert.Equal("restartbutton", Game.Get<UITexture>("UI Root/Gameover/Restart").mainTexture.name);
        Assert.Equal(0.5f, Time.timeScale);
        Game.Run("wait 9");
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/Gameover").value);

        ToRace(0);
        // The clock running out also loses, and the car is expected to brake below 100.
        Game.Run("wait 17", "set GamePlayManager GamePlayManager timetoend 0.5", "set PlayerCar RCC_CarControllerV3 speed 100", "wait 1.5");
        Assert.Equal("losepanel", Game.Get<UITexture>("UI Root/Gameover/BG").mainTexture.name);
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/Gameover").value);
        Assert.True(Car.speed < 100);
    }

    [Fact]
    public void PauseStopsTimeAndMutesUntilResumed()
    {
        ToRace(0);
        // Escape during the countdown leaves the pause menu hidden; once the race runs, Escape
        // pauses with time at 0, volume at 0 and no gas button.
        Game.Run("key Escape", "wait 1");
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/PauseMenu").value);
        Game.Run("wait 16", "key Escape", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/PauseMenu").value);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Null(GameObject.Find("Gas"));

        // The pause menu's sound toggle writes Sounds and its label as the main menu's does.
        Game.Run("click GamePlayManager soundbutton");
        Assert.Equal("Off", Game.Get<UILabel>("UI Root/PauseMenu/Label").text);
        Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
        Game.Run("click GamePlayManager soundbutton");
        Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));

        // Resume restores time scale and volume, hides the menu and brings the gas button back.
        Game.Run("click GamePlayManager resume", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/PauseMenu").value);
        Assert.Equal(1f, AudioListener.volume);
        Assert.NotNull(GameObject.Find("Gas"));
    }

    [Fact]
    public void AfterTheRaceRestartMainMenuAndQuit()
    {
        // With 10 wins DragLevel2 is open; Restart reloads it with a new GamePlayManager.
        GamePlayManager game = ToRace(10, "DragLevel2");
        Game.Run("click GamePlayManager Restart", "wait 0.1");
        Assert.Equal("DragLevel2", SceneManager.GetActiveScene().name);
        Assert.NotSame(game, Game.Get<GamePlayManager>("GamePlayManager"));

        GameManager old = Game.Get<GameManager>("GameManager");
        // Going to the main menu is expected to print the interstitial line and to replace the old
        // GameManager with the menu's own, which shows its banner while the old one's is hidden.
        string printed = Game.Run("click GamePlayManager Mainmenu", "wait 0.1");
        Assert.Contains("Interstitial shown", printed);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.False(old);
        Assert.False(old.adsdemo.bannerView.shown);
        GameManager menu = Game.Get<GameManager>("GameManager");
        Assert.True(menu.adsdemo.bannerView.shown);

        ToRace(0);
        // Application.Quit here only prints and sets quitRequested.
        Game.Run("click GamePlayManager quit");
        Assert.True(Application.quitRequested);
    }
}
