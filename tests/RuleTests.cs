using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Play
{
    [Theory]
    [InlineData(450, 3)]
    [InlineData(200, 2)]
    [InlineData(199, 1)]
    public void TheTotalScoreGivesStarsAndAWorseReplayKeepsTheBest(int score, int stars)
    {
        PlayerPrefs.SetInt("Scene_01", 2);
        Begin("click start", "wait 0.1");
        Engine.SetField(GameManager._instance, "_lastScore", score);
        UIManager._instance.SetGameOverEff(true);
        Run("wait 4");
        Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(s => Get<Image>(s).enabled));
        Assert.Equal(Math.Max(stars, 2), PlayerPrefs.GetInt("Scene_01"));
    }

    [Fact]
    public void TheScoreIsTenADistanceUnitUnderFifteenAndFifteenASecondLeft()
    {
        Begin("click start", "wait 0.1");
        GameManager game = GameManager._instance;
        game.DistanceBoss = 3.2f;
        game.GameOverTime = 12.5f;
        game.CalcLastScore();
        Assert.Equal(118, game.LastScoreDistance);
        Assert.Equal(187, game.LastScoreTime);
        Assert.Equal(305, game.LastScore);
    }

    [Fact]
    public void ASoundWithinAFifthOfASecondOfTheLastOneIsDropped()
    {
        Begin("click start", "wait 0.1");
        SoundManager sound = SoundManager._instance;
        sound.CallPlaySound(PublicSet.Sound.Tap);
        sound.CallPlaySound(PublicSet.Sound.Tap);
        Run("wait 0.1");
        sound.CallPlaySound(PublicSet.Sound.Tap);
        Run("wait 0.15");
        sound.CallPlaySound(PublicSet.Sound.Tap);
        Assert.Equal(2, Count(Printed, "sound tap"));
    }

    [Fact]
    public void AHitGuyFallsIntoTheSteamWhichLiftsItAndTheRoundGoesOn()
    {
        Begin("click start");
        Run(LowShot);
        Rigidbody2D guy = Get<Rigidbody2D>("Guy");
        float lowest = float.MaxValue;
        bool lifted = false;
        for (int i = 0; i < 40; i++)
        {
            Run("wait 0.05");
            lowest = Math.Min(lowest, guy.transform.position.y);
            lifted |= lowest < 1.5f && guy.velocity.y > 0f;
        }
        Assert.Equal(RigidbodyConstraints2D.None, guy.constraints);
        Assert.True(lowest < 1.5f && lifted);
        Assert.False(GameManager._instance.EndFlag);
    }

    [Fact]
    public void StageObjectsMoveBackAndForthTurnBlinkAndTurnOff()
    {
        Begin("click start", "wait 0.5");
        Assert.True(Shown("Effect"));
        Dictionary<string, Func<float>> watched = new Dictionary<string, Func<float>>
        {
            { "MovingFloorH", () => Get<Transform>("MovingFloorH").position.x },
            { "MovingFloorV", () => Get<Transform>("MovingFloorV").position.y },
            { "MovingSteam", () => Get<Transform>("MovingSteam").position.x },
            { "Seesaw", () => (Get<Transform>("Seesaw").rotation.eulerAngles.z + 180f) % 360f - 180f },
            { "Outline", () => Get<Outline>("OutLine").effectColor.a },
        };
        Dictionary<string, List<float>> seen = watched.Keys.ToDictionary(k => k, k => new List<float>());
        float skull = Get<Transform>("SkullCracker").position.x;
        float motor = Get<Transform>("Motor").rotation.eulerAngles.z;
        for (int i = 0; i < 40; i++)
        {
            Run("wait 0.25");
            foreach (string name in watched.Keys)
            {
                seen[name].Add(watched[name]());
            }
        }
        foreach (List<float> values in seen.Values)
        {
            int turn = values.IndexOf(values.Min());
            Assert.True(turn > 0 && turn < values.Count - 1 && values.Last() > values.Min() + 0.1f);
        }
        Assert.InRange(seen["Seesaw"].Min(), -16f, -14f);
        Assert.InRange(seen["Seesaw"].Max(), 14f, 16f);
        Assert.True(Get<Transform>("SkullCracker").position.x < skull - 5f);
        Assert.NotEqual(motor, Get<Transform>("Motor").rotation.eulerAngles.z);
        Assert.False(Shown("Effect"));
    }

    [Fact]
    public void TheMovingFloorTravelsAsFarAtAHigherFrameRate()
    {
        float[] travelled = new float[2];
        for (int rate = 1; rate <= 2; rate++)
        {
            Begin("click start");
            float start = Get<Transform>("MovingFloorH").position.x;
            for (int frame = 0; frame < 60 * rate; frame++)
            {
                Engine.Frame(1f / (60 * rate));
            }
            travelled[rate - 1] = start - Get<Transform>("MovingFloorH").position.x;
        }
        Assert.InRange(travelled[1], travelled[0] * 0.9f, travelled[0] * 1.1f);
    }
}
