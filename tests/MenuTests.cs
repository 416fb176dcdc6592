using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void BrowsingShowsThePictureTheSavedStarsAndTheLock()
    {
        PlayerPrefs.SetInt("Scene_02", 2);
        Begin("click stage 2");
        Assert.Equal("stage_02", Get<Image>("StageImage").sprite.name);
        Assert.Equal(new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select(s => Get<Image>(s).enabled));
        Assert.False(Shown("Locked"));

        Run("click stage 6");
        Assert.True(Shown("Locked"));
        Assert.Equal("NEED   <color=yellow>8</color>  MORE STAR", Get<Text>("NeedStar").text);
        Assert.False(Get<Image>("EmptyStar1").enabled);
    }

    [Fact]
    public void StagePicturesGivenOutOfOrderShowEachStagesOwnPicture()
    {
        Program.Start();
        Engine.Load(1);
        Sprite[] pictures = Enumerable.Range(1, 30).Reverse().Select(n => new Sprite { name = "stage_" + n.ToString("00") }).ToArray();
        Engine.SetField(Get<MainMenu>("MainMenu"), "_stageImgs", pictures);
        Run("wait 0.1", "click stage 3");
        Assert.Equal("stage_03", Get<Image>("StageImage").sprite.name);
    }

    [Fact]
    public void AnUnlockedStageStartsAndALockedOneDoesNot()
    {
        string output = Begin("click stage 3", "click start");
        Assert.Contains("sound click", output);
        Assert.Equal("Scene_03", SceneManager.GetActiveScene().name);

        Begin("click stage 6", "click start");
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(9, 6, "1")]
    [InlineData(10, 11, "10")]
    [InlineData(49, 26, "1")]
    public void TheStarTotalUnlocksStagesAndTellsTheStarsStillNeeded(int stars, int firstLocked, string needed)
    {
        for (int i = 0; stars > 0; i++, stars -= 3)
        {
            PlayerPrefs.SetInt(PublicSet.SceneName[i], System.Math.Min(stars, 3));
        }
        Begin("click stage " + (firstLocked - 1));
        Assert.False(Shown("Locked"));
        Run("click stage " + firstLocked);
        Assert.Equal("NEED   <color=yellow>" + needed + "</color>  MORE STAR", Get<Text>("NeedStar").text);
    }

    [Fact]
    public void ResetClearsEveryStagesStarsAndReloadsTheMenu()
    {
        PlayerPrefs.SetInt("Scene_01", 3);
        PlayerPrefs.SetInt("Scene_30", 2);
        string output = Begin("click reset");
        Assert.Contains("scene MainScene", output);
        Assert.All(PublicSet.SceneName, name => Assert.Equal(0, PlayerPrefs.GetInt(name)));
        Assert.False(Get<Image>("Star1").enabled);
    }

    [Fact]
    public void OptionsSwitchTheMenusAudioAndAreKeptForTheStages()
    {
        Begin("click music off", "click sound off", "click unlockOne on", "click unlockTwo on");
        Assert.Equal(0f, Get<AudioSource>("MenuMusic").volume);
        Assert.Equal(0f, Get<AudioSource>("MenuSound").volume);
        Assert.True(Get<Text>("MusicOff").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt(PublicSet.unlockOne));
        Assert.Equal(1, PlayerPrefs.GetInt(PublicSet.unlockTwo));

        Run("click start");
        Assert.Equal(0f, Get<AudioSource>("MusicManager").volume);
        Assert.Equal(0f, Get<AudioSource>("SoundManager").volume);

        Begin("click sound on");
        Assert.Equal(1f, Get<AudioSource>("MenuSound").volume);
        Assert.False(Get<Toggle>("music").isOn);
    }

    [Fact]
    public void EscapeOpensTheQuitMenuWhoseButtonEndsTheGame()
    {
        Assert.Contains("quit is not on screen", Begin("click quit"));
        Run("esc", "click quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheLinkButtonOpensItsAddress()
    {
        Assert.Contains("open https://example.com/", Begin("click link"));
    }

    [Fact]
    public void TheMenuShowsTheBannerAndTheSecretButtonTheFullScreenAd()
    {
        string output = Begin("click secret");
        Assert.Contains("ad banner " + PublicSet.appidBanner + " shown", output);
        Assert.Contains("ad full-screen " + PublicSet.appidBannerFullSize + " shown", output);
        Assert.Contains("ad banner " + PublicSet.appidBanner + " hidden", Run("click start"));
    }
}
