/*
 * Drives a stage scene through scripted steps (clicks, waits, taps, escape) passed to Begin and
 * Run, then looks up scene objects by name to check the camera, power gauge, dogeza pose, timer,
 * music pitch, safe zone colour, end messages, saved stars and ad counter. Run returns text
 * output, which tests join and search for sound, scene and ad entries. Some tests set
 * GameManager._instance.GameOverTime or move objects between steps to force a case.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    static float Timer()
    {
        // Parsing with the invariant culture reads a decimal point the same on every machine
        // locale; text that is not a number makes float.Parse throw and fails the test.
        return float.Parse(Get<Text>("Timer").text, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void TheOpeningShowsTheBossComesBackAndThenStartsTheGauge()
    {
        Begin("click start");
        Assert.Equal(22f, Get<Transform>("Camera").position.x);
        Assert.Equal(PublicSet.StartPowerState.Disable, Get<PowerGauge>("PowerGauge").State);
        // Just after start the camera sits at x 22 with the gauge disabled; 2.1 seconds later it
        // is back at x 0 and the gauge is charging the angle.
        Run("wait 2.1");
        Assert.Equal(0f, Get<Transform>("Camera").position.x);
        Assert.Equal(PublicSet.StartPowerState.AngleCharge, Get<PowerGauge>("PowerGauge").State);
        Assert.True(Get<Animator>("Help").GetBool("help"));
        Assert.False(Shown("fold") || Shown("unfold") || Shown("giveup"));
    }

    [Fact]
    public void TwoTouchesLaunchTheDogezaThenTheTimerStartsAndTheCameraFollows()
    {
        Begin("click start");
        Run(Win);
        Rigidbody2D body = Get<Rigidbody2D>("Body");
        // Only the direction is checked: any launch with both velocity components above 5 passes.
        Assert.True(body.velocity.x > 5f && body.velocity.y > 5f);
        Assert.True(Shown("fold") && Shown("unfold") && Shown("giveup"));
        Assert.False(Get<Text>("Timer").enabled);
        Run("wait 0.5");
        Assert.True(Get<Text>("Timer").enabled);
        // The camera's x must match the body's x exactly, not within a tolerance.
        Assert.Equal(body.transform.position.x, Get<Transform>("Camera").position.x);
    }

    /// <summary>
    /// Tapping after 2.02 seconds locks an angle of 0.03, and after 2.5 seconds locks 0.2, compared
    /// as exact floats.
    /// </summary>
    [Theory]
    [InlineData("wait 2.02", 0.03f)]
    [InlineData("wait 2.5", 0.2f)]
    public void TheLockedAngleStaysWithinItsLimits(string aim, float angle)
    {
        Begin("click start", aim, "tap");
        Assert.Equal(angle, Get<PowerGauge>("PowerGauge").FixedAngle);
    }

    [Fact]
    public void FoldAndUnfoldBendTheDogezaIntoTheBowPoseAndBack()
    {
        Begin("click start");
        Run(LowShot);
        DogezaBehave dogeza = Get<DogezaBehave>("Dogeza");
        // After 0.3 seconds of folding the pose judges Half, and at 0.6 seconds it judges Perfect
        // with the arm at 90 degrees; 0.6 seconds of unfolding returns it to Nothing.
        Run("click fold", "wait 0.3");
        Assert.Equal(PublicSet.Result.Half, dogeza.CalcResult());
        Run("wait 0.3");
        Assert.Equal(PublicSet.Result.Perfect, dogeza.CalcResult());
        Assert.Equal(90f, Get<Transform>("BodyArm").rotation.eulerAngles.z);
        Run("click unfold", "wait 0.6");
        Assert.Equal(PublicSet.Result.Nothing, dogeza.CalcResult());
    }

    [Fact]
    public void TheTimerCountsDownTheClockAddsTimeAndTheMusicSpeedsUp()
    {
        Begin("click start");
        string output = Run(Win);
        // Output from both runs is joined, so the clock sound may come from either.
        output += Run("wait 2.5");
        Assert.Contains("sound clock", output);
        Assert.True(Timer() > 37f);
        Assert.Equal("6 m", Get<Text>("Distance").text);
        // Pitch stays at 1 for the next 26 seconds and is 2.5 two seconds after that.
        Run("wait 26");
        Assert.Equal(1f, Get<AudioSource>("MusicManager").pitch);
        Run("wait 2");
        Assert.Equal(2.5f, Get<AudioSource>("MusicManager").pitch);
    }

    [Fact]
    public void BelowNineSecondsTheTimerRunsSlower()
    {
        Begin("click start");
        Run(LowShot);
        Run("wait 0.5");
        GameManager._instance.GameOverTime = 20f;
        Run("wait 1");
        // The precision argument rounds both sides to one decimal; from 20, one second of waiting
        // leaves 19.
        Assert.Equal(19f, Timer(), 1);
        GameManager._instance.GameOverTime = 8f;
        Run("wait 1");
        // From 8, one second leaves 7.2, so the timer drops only 0.8 per second here.
        Assert.Equal(7.2f, Timer(), 1);
    }

    [Fact]
    public void FoldingInTheSafeZoneWinsWithStarsAndKeepsTheRecord()
    {
        Begin("click start");
        string output = Run(Win);
        output += Run("wait 3");
        Assert.Contains("sound landing", output);
        SpriteRenderer zone = Get<SpriteRenderer>("SafeArea");
        Assert.Equal(PublicSet.ColorSelect.Yellow, zone.color);
        Run("click fold", "wait 0.6");
        Assert.Equal(PublicSet.ColorSelect.Green, zone.color);
        Run("wait 6");
        Assert.True(Shown("SuccessMessage"));
        GameManager game = GameManager._instance;
        // The score label must show LastScore exactly as ToString formats it.
        Assert.Equal(game.LastScore.ToString(), Get<Text>("TotalScore").text);
        Assert.True(Get<Image>("Star3").enabled);
        // The saved value for the stage equals the three stars shown.
        Assert.Equal(3, PlayerPrefs.GetInt("Scene_01"));
        Assert.True(Shown("retry") && Shown("exit"));
    }

    [Fact]
    public void AZoneThatDipsIntoTheFloorStillJudgesTheDogeza()
    {
        Begin("click start");
        GameObject.Find("Floor").AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        // Freezing the floor and placing the zone at y 0.2 checks that the fold is still judged
        // green there.
        Get<Transform>("SafeArea").position = new Vector3(17f, 0.2f);
        Run(Win);
        Run("wait 3", "click fold", "wait 0.6");
        Assert.Equal(PublicSet.ColorSelect.Green, Get<SpriteRenderer>("SafeArea").color);
    }

    [Fact]
    public void TheEndPanelFadesToFullAndRevealsOnce()
    {
        Begin("click start");
        Run(Win);
        Run("wait 3", "click fold");
        string output = Run("wait 12");
        Assert.True(Get<Image>("EndUI").color.a >= 1f);
        // Twelve seconds after the fold, the tap sound appears exactly twice in the output.
        Assert.Equal(2, Count(output, "sound tap"));
    }

    [Fact]
    public void GivingUpFailsTheRound()
    {
        Begin("click start");
        Run(LowShot);
        Run("click giveup", "wait 4");
        Assert.True(Shown("FailedMessage"));
        Assert.False(Shown("SuccessMessage"));
        Assert.True(Shown("retry") && Shown("exit"));
        // GetInt returns 0 for a missing key, so a failed round leaves no stars either way.
        Assert.Equal(0, PlayerPrefs.GetInt("Scene_01"));
    }

    [Fact]
    public void ADogezaThatReachesTheBossMakesItChargeAndFailsTheRound()
    {
        Begin("click start");
        Run(BossShot);
        Run("wait 5");
        Assert.Equal(RigidbodyConstraints2D.None, Get<Rigidbody2D>("Boss").constraints);
        Assert.True(Shown("FailedMessage"));
    }

    [Fact]
    public void ABossHitAndTheTimersEndEndTheRoundOnce()
    {
        Begin("click start");
        Run(BossShot);
        Run("wait 1.4");
        // Ending the clock right after the hit makes both end paths fire; only one hit sound and
        // one counter step may follow.
        GameManager._instance.GameOverTime = 0f;
        string output = Run("wait 3");
        Assert.Equal(1, Count(output, "sound hit"));
        Assert.Equal(1, PlayerPrefs.GetInt(PublicSet.adTimer));
    }

    [Fact]
    public void FailedRoundsShowTheFullScreenAdOnlyWhenTheCountIsDue()
    {
        string ad = "ad full-screen " + PublicSet.appidBannerFullSize + " shown";
        Begin("click start");
        Run(LowShot);
        Assert.DoesNotContain(ad, Run("click giveup", "wait 4"));
        Run("click retry");
        Run(LowShot);
        // The first failed round shows no ad; the second shows it and resets the counter to 0.
        Assert.Contains(ad, Run("click giveup", "wait 4"));
        Assert.Equal(0, PlayerPrefs.GetInt(PublicSet.adTimer));
    }

    [Fact]
    public void RetryReloadsTheStageAndExitOrEscapeLeadBackToTheMenu()
    {
        Begin("click start");
        Run(LowShot);
        Run("click giveup", "wait 4");
        // Retry logs a load of Scene_01 and clears the failure message.
        Assert.Contains("scene Scene_01", Run("click retry"));
        Assert.False(Shown("FailedMessage"));
        Run("esc");
        Assert.True(Shown("BackToMain"));
        Run("click main");
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
        Run("click start");
        Run(LowShot);
        Run("click giveup", "wait 4", "click exit");
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }
}
