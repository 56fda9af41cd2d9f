/*
 * Plays the classic mode through the Session helpers. Each test presses the menu's classic button
 * and sends swipes, named collision hits and waits. It then checks the ball's velocity, the score
 * texts, the saved best, the goalkeeper's position and the keeper's row of remaining-ball icons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests : Session
{
    /// <summary>
    /// Every classic session begins with the menu's classic button and a one-second wait, so the
    /// commands passed in only run after the game scene has settled.
    /// </summary>
    string Classic(params string[] commands) => Start(new[] { "click Canvas PlayGameClassic", "wait 1" }.Concat(commands).ToArray());

    static GameObject Ball => GameObject.FindWithTag("Ball");

    static Transform Keeper => GameObject.Find("GoalKeeper").transform;

    /// <summary>
    /// Reads the sprite names of the keeper's LeftRight ball icons in order, for comparison with
    /// arrays of ball, ballwaste and ballpickup.
    /// </summary>
    static string[] Icons() => Keeper.GetComponent<LeftRight>().ballsleft.Select(i => i.sprite.name).ToArray();

    /// <summary>
    /// Each round is a kick, a net hit and a 4.1-second wait, which these tests treat as long
    /// enough for the kicked ball to go and the next one to appear.
    /// </summary>
    void Goals(int goals)
    {
        for (int i = 0; i < goals; i++)
        {
            Do(Kick, "hit Net", "wait 4.1");
        }
    }

    [Fact]
    public void OnlyAnUpwardSwipeKicksAndTheNextBallComes()
    {
        // Neither the downward swipe from y 900 to 300 nor the 100-pixel rise kicks. The zero
        // velocity below checks this before Kick goes from 300 up to 900.
        Classic("swipe 540 900 540 300", "swipe 540 300 540 400");
        var ball = Ball;
        Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
        Do(Kick);
        var velocity = ball.GetComponent<Rigidbody>().velocity;
        Assert.True(velocity.z > 0 && velocity.y > 0);
        Do("wait 4.1");
        // Tests false through the stub's bool conversion because the kicked ball has been
        // destroyed. Ball then finds the new one at (0, 0, 2).
        Assert.False(ball);
        Assert.Equal(new Vector3(0f, 0f, 2f), Ball.transform.position);
    }

    [Fact]
    public void AGoalCountsOnceSavesTheBestAndFiveInARowShowGreat()
    {
        // The side-net kick scores nothing, and the two Net hits from one kick count once, giving
        // "x 1" and a saved best of 1.
        Classic(Kick, "hit SideNet", "wait 4.1", Kick, "hit Net", "hit Net");
        Assert.Equal("x 1", Text("Count"));
        Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
        Do("wait 4.1");
        Goals(3);
        // One goal plus three more makes this the fifth goal in a row, which triggers the Great
        // effect and sound.
        var fifth = Do(Kick, "hit Net");
        Assert.Contains("animation Great ShowEffect", fifth);
        Assert.Contains("sound Great", fifth);
        Assert.Equal("5", GameObject.Find("Net").GetComponent<Score>().FinalScore.text);
    }

    [Fact]
    public void TheKeeperMovesFromSixGoalsASwipeSteersItAStraightKickStaysStraightAndASaveCostsABall()
    {
        Classic();
        Goals(5);
        // The keeper stays at x 0 through five goals, and the sixth sets it moving.
        Do("wait 3");
        Assert.Equal(0f, Keeper.position.x);
        Goals(1);
        Assert.NotEqual(0f, Keeper.position.x);
        Do("wait 1");
        float x = Keeper.position.x;
        // A swipe from x 900 to 200 steers the keeper left, and the reverse swipe steers it right.
        Do("swipe 900 1000 200 1000", "wait 0.5");
        Assert.True(Keeper.position.x < x);
        x = Keeper.position.x;
        Do("swipe 200 1000 900 1000", "wait 0.5");
        Assert.True(Keeper.position.x > x);
        Do(Kick);
        Assert.Equal(0f, Ball.GetComponent<Rigidbody>().velocity.x);
        Do("hit GoalKeeper");
        Assert.Equal(new[] { "ball", "ball", "ballwaste" }, Icons());
    }

    [Fact]
    public void MissesCostABallOnceAPickupGivesOneBackAndNoneLeftEndsTheGame()
    {
        // Each miss, whether a back-collider hit or the two side-net hits of one kick, costs one
        // ball, leaving ball, ballwaste, ballwaste.
        Classic(Kick, "hit Net", "wait 4.1", Kick, "hit BackCollider", "wait 4.1", Kick, "hit SideNet", "hit SideNet");
        Assert.Equal(new[] { "ball", "ballwaste", "ballwaste" }, Icons());
        Do("wait 4.1", "hit Pickup");
        Assert.Equal(new[] { "ball", "ballpickup", "ballwaste" }, Icons());
        Do(Kick, "hit GoalKeeper", "hit BackCollider");
        Assert.Equal(new[] { "ball", "ballwaste", "ballwaste" }, Icons());
        // This miss uses up the last ball, and the game-over panel is up half a second later.
        Do("wait 4.1", Kick, "hit BackCollider", "wait 0.5");
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void PauseContinueExitRetryMainMenuAndBack()
    {
        // The best is saved before the start, so the pause panel shows 3 while the current score
        // is 1.
        PlayerPrefs.SetInt("highscore", 3);
        Classic(Kick, "hit Net", "click ButtonHandler OnPause");
        Assert.Equal("Current Score: 1", Text("CurrentScore"));
        Assert.Equal("3", Text("PauseBest"));
        Assert.Equal(0f, Time.timeScale);
        ContinueAndTheExitPanel();
        Do("click ButtonHandler Retry");
        Assert.Equal("x 0", Text("Count"));
        Do("click ButtonHandler MainMenu");
        Assert.Equal("MainMenu", Scene);
        Do("click Canvas PlayGameClassic", "back");
        Assert.Equal("MainMenu", Scene);
    }
}
