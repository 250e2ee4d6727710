/*
 * Runs the Story and MainMenu scenes through scripted waits and clicks, then checks text, audio
 * and object visibility. In the first test each wait adds to the time already run, so assertions
 * follow one timeline.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests
{
    [Fact]
    public void LinesTypeOutWithTheirVoicesThenPlayShows()
    {
        Game.Play("Story", "wait 0.5");
        ShowTexts texts = Game.Get<ShowTexts>("ShowTexts");
        string first = texts.myText1, second = texts.myText2;
        Text text = Game.Get<Text>("StoryCanvas/Text");
        // After half a second, only the first nine characters of the first line are shown.
        Assert.Equal(first.Substring(0, 9), text.text);
        Assert.True(texts.audio1.isPlaying);
        Game.Run("wait 2");
        Assert.Equal(first, text.text);
        Assert.False(texts.audio2.isPlaying);
        Assert.True(texts.crimePart.activeSelf);

        // At 3.6 seconds in total, the second voice plays and the police car replaces the crime
        // part.
        Game.Run("wait 1.1");
        Assert.True(texts.audio2.isPlaying);
        Assert.False(texts.crimePart.activeSelf);
        Assert.True(texts.policeCar.activeSelf);
        Game.Run("wait 2");
        Assert.Equal(second, text.text);
        Assert.False(texts.PlayButton.activeSelf);
        Game.Run("wait 1.1");
        Assert.True(texts.PlayButton.activeSelf);
        Assert.False(texts.skipButton.activeSelf);
    }

    [Fact]
    public void SkipStopsTheVoicesAndShowsTheGameplay()
    {
        // Skip is clicked four seconds into the story.
        Game.Play("Story", "wait 4", "click ShowTexts OnSkip");
        ShowTexts texts = Game.Get<ShowTexts>("ShowTexts");
        Assert.False(texts.audio1.isPlaying);
        Assert.False(texts.audio2.isPlaying);
        Assert.True(texts.gamePlay.activeSelf && texts.gamePlayCanvas.activeSelf);
        Assert.False(texts.story.activeSelf || texts.storyCanvas.activeSelf);
    }

    [Fact]
    public void PoppingSoundSwitchesItsAudioOn()
    {
        // Clearing saved preferences first means the test starts with no stored values.
        PlayerPrefs.DeleteAll();
        Game.Play("MainMenu", "click PopSound enable");
        Assert.True(Game.Get<AudioSource>("PopSound").enabled);
    }
}
