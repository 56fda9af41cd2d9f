/*
 * Plays the time-attack mode through the Session helpers. Tests press the menu's time-attack
 * button, then kick, hit the target and wait. They check the clock text, the time-up and game-over
 * panels, the target's pieces, the bonus time, the best score and the pause and rate panels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TimeAttackTests : Session
{
    string TimeAttack(params string[] commands) => Start(new[] { "click Canvas PlayGameTimeAttack" }.Concat(commands).ToArray());

    [Fact]
    public void TheClockCountsDownThenTimeIsUpThenTheGameIsOver()
    {
        // At 0.03 s in, the clock reads 00:30. At 9.53 s it reads 00:20.
        TimeAttack("wait 0.03");
        Assert.Equal("00:30", Text("Time"));
        Do("wait 9.5");
        Assert.Equal("00:20", Text("Time"));
        // At 30.53 s the time-up panel is up and game over follows a second later. The combined
        // output must contain "timeover" on exactly one line.
        string end = Do("wait 21");
        Assert.True(Shown("TimeUpPanel"));
        Assert.False(Shown("GameOverPanel"));
        end += Do("wait 1");
        Assert.True(Shown("GameOverPanel"));
        Assert.False(Shown("TimeUpPanel"));
        Assert.Single(end.Split('\n'), line => line.Contains("timeover"));
    }

    [Fact]
    public void ABallBreaksTheTargetIntoFlyingPiecesCountsAndANewTargetComes()
    {
        TimeAttack("wait 1", Kick);
        var target = GameObject.Find("Target");
        var parts = target.GetComponent<TargetHit>().p;
        Do("hit Target");
        Vector2 near = parts[0].GetComponent<Rigidbody2D>().velocity, far = parts[1].GetComponent<Rigidbody2D>().velocity;
        // The checks require piece 0 to fly left and faster than piece 1, which flies right.
        Assert.True(near.x < 0 && far.x > 0);
        Assert.True(near.magnitude > far.magnitude);
        Assert.Equal("x 1", Text("Count"));
        Assert.Equal(1, PlayerPrefs.GetInt("TimeScore"));
        Do("wait 1");
        // A second later the broken target is destroyed, and a new object named Target is found.
        Assert.False(target);
        Assert.True(Shown("Target"));
    }

    [Fact]
    public void FiveTargetsInARowAddThreeSeconds()
    {
        TimeAttack("wait 1");
        for (int i = 0; i < 5; i++)
        {
            Do(Kick, "hit Target", "wait 4.1");
        }
        // Five hits in a row raise the 30-second total to 33.
        Assert.Equal(33f, GameObject.Find("ButtonHandler").GetComponent<TimeAttackGameManager>().totaltime);
    }

    [Fact]
    public void TheBestShowsAtTheStartAndIsSavedWhenBeaten()
    {
        // The saved best of 1 shows at the start. The second hit makes the score 2, which replaces
        // both the text and the pref.
        PlayerPrefs.SetInt("TimeHighscore", 1);
        TimeAttack("wait 1");
        Assert.Equal("1", Text("Best"));
        Do(Kick, "hit Target", "wait 4.1", Kick, "hit Target");
        Assert.Equal("2", Text("Best"));
        Assert.Equal(2, PlayerPrefs.GetInt("TimeHighscore"));
    }

    [Fact]
    public void RatePromptPauseContinueExitRetryMainMenuAndBack()
    {
        TimeAttack("wait 1");
        Assert.True(Shown("RatePanel"));
        Assert.Contains(StorePage, Do("click ButtonHandler ratepressed"));
        Assert.False(Shown("RatePanel"));
        Do(Kick, "hit Target", "click ButtonHandler OnPause");
        Assert.Equal("Current Score: 1", Text("CurrentScore"));
        Assert.Equal("1", Text("PauseBest"));
        ContinueAndTheExitPanel();
        Do("click ButtonHandler Retry");
        Assert.Equal("TimeAttackGamePlay", Scene);
        Assert.Equal("x 0", Text("Count"));
        // After rating, a retry doesn't bring the rate panel back.
        Assert.False(Shown("RatePanel"));
        Do("click ButtonHandler MainMenu");
        Assert.Equal("MainMenu", Scene);
        Do("click Canvas PlayGameTimeAttack", "back");
        Assert.Equal("MainMenu", Scene);
    }
}
