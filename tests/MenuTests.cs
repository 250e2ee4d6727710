using UnityEngine;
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
        Assert.Equal(1, PlayerPrefs.GetInt("Sounds"));
        Assert.Equal(1, PlayerPrefs.GetInt("Flag"));
        Assert.True(manager.adsdemo.bannerView.shown);
        Assert.Equal(1f, Game.Get<TweenAlpha>("UI Root/Ad").value);
        Assert.Same(manager.games[manager.gameselected], Game.Get<UITexture>("UI Root/Ad/BG").mainTexture);
    }

    [Fact]
    public void SavedSoundOffStaysOffOnLaterRuns()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Flag", 1);
        PlayerPrefs.SetInt("Sounds", 0);
        Game.Play("MainMenu", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Sounds"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("Off", Game.Get<UILabel>("UI Root/Setting/OnOff").text);
    }
}
