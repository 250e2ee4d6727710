/*
 * Drives the MainMenu scene through first-run defaults, the settings and exit panels, store links,
 * the promo panel and the way into the garage and level select. Each test first clears
 * PlayerPrefs, because the prefs are static and shared by every test in the run, and the tests run
 * one at a time. A panel counts as shown when its TweenAlpha value is 1 and hidden at 0, read
 * after a 1 s wait so a tween of the default one-second duration has finished. The clicked or
 * plain state of a button is read from its texture's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstRunPlaysMusicTurnsSoundOnAndShowsBannerAndPromo()
    {
        PlayerPrefs.DeleteAll();
        Game.Play("MainMenu", "wait 1");
        GameManager manager = Game.Get<GameManager>("GameManager");
        Assert.True(manager.GetComponent<AudioSource>().isPlaying);
        // On an empty store the test expects both Sounds and Flag to be written as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
        Assert.Equal(1, PlayerPrefs.GetInt("Flag"));
        Assert.True(manager.adsdemo.bannerView.shown);
        // The promo panel is fully faded in and shows the texture of whichever game the manager
        // has selected.
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/Ad").value);
        Assert.Same(manager.games[manager.gameselected], Game.Get<UITexture>("UI Root/Ad/BG").mainTexture);
    }

    [Fact]
    public void SavedSoundOffStaysOffOnLaterRuns()
    {
        PlayerPrefs.DeleteAll();
        // Flag already 1 and Sounds 0 make up a saved earlier run; the test expects the 0 to be
        // kept and applied as zero volume and an Off label.
        PlayerPrefs.SetInt("Flag", 1);
        PlayerPrefs.SetInt("Sounds", 0);
        Game.Play("MainMenu", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("Off", Game.Get<UILabel>("UI Root/Setting/OnOff").text);
    }

    [Fact]
    public void SettingsPanelOpensClosesAndSwitchesSoundAndMusic()
    {
        PlayerPrefs.DeleteAll();
        // Exit first, then setting: only the settings panel is left shown, so opening one panel is
        // expected to hide the other.
        Game.Play("MainMenu", "click GameManager Exit", "click GameManager setting", "wait 1");
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/Setting").value);
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/Exit").value);
        Assert.Equal("settingclicked", Game.Get<UITexture>("UI Root/MainMenuPanel/Setting").mainTexture.name);

        // Each sound click flips the saved Sounds value and the listener volume between 0 and 1,
        // so two clicks return to the start.
        Game.Run("click GameManager soundbutton", "wait 0.1");
        Assert.Equal("Off", Game.Get<UILabel>("UI Root/Setting/OnOff").text);
        Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
        Assert.Equal(0f, AudioListener.volume);
        Game.Run("click GameManager soundbutton", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
        Assert.Equal(1f, AudioListener.volume);

        AudioSource music = Game.Get<AudioSource>("GameManager");
        // The music toggle pauses and restarts the AudioSource on the GameManager object and
        // writes its own label, OnOff1.
        Game.Run("click GameManager music", "wait 0.1");
        Assert.Equal("Off", Game.Get<UILabel>("UI Root/Setting/OnOff1").text);
        Assert.False(music.isPlaying);
        Game.Run("click GameManager music", "wait 0.1");
        Assert.True(music.isPlaying);

        // Escape closes the panel and restores the button's plain texture; closesetting is
        // expected to close it as well.
        Game.Run("key Escape", "wait 1");
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/Setting").value);
        Assert.Equal("settingmain", Game.Get<UITexture>("UI Root/MainMenuPanel/Setting").mainTexture.name);
        Game.Run("click GameManager setting", "click GameManager closesetting", "wait 1");
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/Setting").value);
    }

    [Fact]
    public void SoundButtonLeavesALabelThatReadsNeitherOnNorOff()
    {
        PlayerPrefs.DeleteAll();
        // The set command writes Loud into the OnOff label first; a sound click on a label that
        // reads neither On nor Off must leave the label and the saved 1 unchanged.
        Game.Play("MainMenu", "set OnOff UILabel text Loud", "click GameManager soundbutton");
        Assert.Equal("Loud", Game.Get<UILabel>("UI Root/Setting/OnOff").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
    }

    [Fact]
    public void ExitDialogOpensClosesAndQuits()
    {
        PlayerPrefs.DeleteAll();
        Game.Play("MainMenu", "click GameManager setting", "click GameManager Exit", "wait 1");
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/Exit").value);
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/Setting").value);
        Assert.Equal("exitclicked", Game.Get<UITexture>("UI Root/MainMenuPanel/Exit").mainTexture.name);
        // Each of the three ways of closing the dialog is tried after reopening it, and none of
        // them may quit.
        foreach (string close in new[] { "click GameManager No", "key Escape", "click GameManager closeexit" })
        {
            Game.Run("click GameManager Exit", close, "wait 1");
            Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/Exit").value);
            Assert.Equal("exitmain", Game.Get<UITexture>("UI Root/MainMenuPanel/Exit").mainTexture.name);
        }
        // Application.Quit here prints and sets quitRequested, so the flag stays false until Yes
        // is clicked.
        Assert.False(Application.quitRequested);
        Game.Run("click GameManager Yes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StoreButtonsOpenTheirAddresses()
    {
        PlayerPrefs.DeleteAll();
        // OpenURL here prints its address, so both store links are checked in the captured output.
        string printed = Game.Play("MainMenu", "click GameManager moregames", "click GameManager Rateus");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Northwind+Apps", printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.northwind.apps.car.drag.race3d", printed);
    }

    [Fact]
    public void PromoPanelFollowsTheSelectedGameAndCloses()
    {
        PlayerPrefs.DeleteAll();
        // The selected index is set to 4 directly; the promo texture is expected to be games4, and
        // the download button's address, returned as printed text by Game.Run, to match that game.
        Game.Play("MainMenu", "set GameManager GameManager gameselected 4", "wait 0.1");
        Assert.Equal("games4", Game.Get<UITexture>("UI Root/Ad/BG").mainTexture.name);
        Assert.Contains("id=com.northwind.apps.master.traffic.racer", Game.Run("click GameManager downloadad"));
        // One step right and one left; only the match between the selected game and the shown
        // texture is checked.
        Game.Run("click GameManager rightad", "click GameManager leftad", "wait 0.1");
        GameManager manager = Game.Get<GameManager>("GameManager");
        Assert.Same(manager.games[manager.gameselected], Game.Get<UITexture>("UI Root/Ad/BG").mainTexture);
        Game.Run("click GameManager closead", "wait 1");
        Assert.Equal(0f, Game.Get<TweenAlpha>("UI Root/Ad").value);
    }

    [Fact]
    public void PlayLoadsTheGarageWithTheGameManagerAndItsBanner()
    {
        PlayerPrefs.DeleteAll();
        Game.Play("MainMenu");
        GameManager manager = Game.Get<GameManager>("GameManager");
        UITexture race = Game.Get<UITexture>("UI Root/MainMenuPanel/Race");
        // Play gives the Race button its clicked texture and loads Garage, and the same
        // GameManager instance must come through the load with its banner still shown.
        Game.Run("click GameManager Play", "wait 0.1");
        Assert.Equal("playclicked", race.mainTexture.name);
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Assert.Same(manager, Game.Get<GameManager>("GameManager"));
        Assert.True(manager.adsdemo.bannerView.shown);
    }

    [Fact]
    public void LevelTwoUnlocksAtTenWins()
    {
        PlayerPrefs.DeleteAll();
        // With 7 wins the second level, which needs 10, stays locked: the label reads 10 - 7 = 3
        // wins still needed and the Select collider is off.
        PlayerPrefs.SetInt("TotalWins", 7);
        Game.Play("MainMenu", "click GameManager Play", "wait 0.1");
        Assert.Equal("Your Wins  7", Game.Get<UILabel>("LevelSelect/Wins").text);
        Assert.Equal("Your Wins  7", Game.Get<UILabel>("LevelSelect/Wins1").text);
        Assert.Null(GameObject.Find("Prev"));

        Game.Run("click LevelSelect next", "wait 1");
        Assert.Equal(0f, Game.Get<TweenAlpha>("LevelSelect/Level1").value);
        Assert.Equal(1f, Game.Get<TweenAlpha>("LevelSelect/Level2").value);
        Assert.Null(GameObject.Find("Next"));
        Assert.Equal("Unlock After: 3 Wins", Game.Get<UILabel>("LevelSelect/Locked").text);
        Assert.False(Game.Get<BoxCollider>("LevelSelect/Select").enabled);

        // Raising the saved wins to 10 while the panel is open is expected to unlock the level
        // within a 0.1 s wait, so the wins are read again while the scene runs.
        PlayerPrefs.SetInt("TotalWins", 10);
        Game.Run("wait 0.1");
        Assert.Null(GameObject.Find("Locked"));
        Assert.True(Game.Get<BoxCollider>("LevelSelect/Select").enabled);

        // Prev returns to the first level; the first level shows no Prev button, as the second
        // shows no Next.
        Game.Run("click LevelSelect prev", "wait 1");
        Assert.Equal(1f, Game.Get<TweenAlpha>("LevelSelect/Level1").value);
        Assert.Null(GameObject.Find("Prev"));
    }

    [Fact]
    public void SelectLoadsTheChosenLevelAfterGoingBack()
    {
        PlayerPrefs.DeleteAll();
        // Next then back is expected to return the choice to the first level, so Select loads
        // Highway1, shows the loading object and hides the banner.
        Game.Play("MainMenu", "click GameManager Play", "wait 0.1", "click LevelSelect next", "click LevelSelect back", "wait 0.1");
        GameObject loading = Game.Get<lvlselection>("LevelSelect").loading;
        Game.Run("click LevelSelect lvlselecter");
        Assert.True(loading.activeSelf);
        Assert.False(Game.Get<GameManager>("GameManager").adsdemo.bannerView.shown);
        Assert.Equal("Highway1", SceneManager.GetActiveScene().name);
    }
}
