/*
 * Drives the main menu through the Session helpers. Each test starts the game, clicks named
 * methods on the Canvas and other objects, and asserts on the console text. This covers service
 * logs, opened links, played sounds and posts. It also checks the active scene, which panels are
 * shown, the menu's totals and saved prefs such as coins and the best score.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
    [Fact]
    public void StartBringsUpTheServicesAndTheMenu()
    {
        // Starting alone logs Facebook and Twitter init and signs in to Play Games.
        var output = Start();
        Assert.Contains("Facebook init", output);
        Assert.Contains("Twitter init", output);
        Assert.True(PlayGameServices.isSignedIn());
        Assert.Equal("MainMenu", Scene);
        Assert.Equal("0", Text("ClassicTotal"));
    }

    [Fact]
    public void SoundOffSilencesButtonsAndTheGameAndIsRemembered()
    {
        Assert.Contains("sound ButtonSound", Start("click ButtonSound OnButtonPress"));
        // With sound switched off, neither a button press nor entering gameplay prints any sound
        // line.
        var silent = Do("click Canvas SoundEffect", "click ButtonSound OnButtonPress", "click Canvas PlayGameClassic", "wait 1");
        Assert.DoesNotContain("sound", silent);
        // Back in the menu the SoundOff icon is shown, so the setting survives the scene change.
        Do("back", "wait 0.1");
        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
    }

    [Fact]
    public void LinksOpenTheStoreAndBackAsksBeforeQuitting()
    {
        var output = Start("click Canvas Like", "click Canvas MoreGames");
        // Like opens the store page, and More Games opens the developer page.
        Assert.Contains(StorePage, output);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=ExampleGames", output);
        Do("back");
        Assert.True(Shown("QuitPanel"));
        Do("click Canvas NoQuit");
        Assert.False(Shown("QuitPanel"));
        // Back reopens the quit panel, and Quit stops the application.
        Do("back", "click Quit Quit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void RatePromptShowsOnAFirstRunUntilRated()
    {
        Start();
        // With nothing saved, the rate panel shows on a first run. Later hides it, and after
        // rating it stays hidden when the menu loads again.
        Assert.True(Shown("RatePanel"));
        Do("click Canvas laterpressed");
        Assert.False(Shown("RatePanel"));
        Assert.Contains(StorePage, Do("click Canvas ratepressed"));
        Do("click Canvas PlayGameClassic", "back", "wait 0.1");
        Assert.False(Shown("RatePanel"));
    }

    [Fact]
    public void ShareGoesThroughTheChooser()
    {
        var output = Start("click Canvas ShareIt");
        Assert.Contains("startActivity android.content.Intent.createChooser(android.content.Intent [setAction(ACTION_SEND), setType(text/plain), putExtra(EXTRA_SUBJECT, Penalty Kicks)", output);
        Assert.Contains("Share Via)", output);
    }

    [Fact]
    public void FacebookShareLogsInThenShowsTheDialog()
    {
        var output = Start("click Canvas facebookShare");
        Assert.Matches("Facebook login(.|\n)*Facebook share dialog: contentURL=https://play.google.com/store", output);
        // A second share shows no login because the first one still holds.
        Assert.DoesNotContain("login", Do("click Canvas facebookShare"));
    }

    [Fact]
    public void TwitterSharePostsAndPaysCoins()
    {
        Assert.Contains("Twitter post: I am scoring penalties", Start("click Canvas TwitterShare"));
        // One post pays 10 coins, starting from none.
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void LeaderboardSubmitsABetterBestThenShows()
    {
        Start();
        PlayerPrefs.SetInt("highscore", 7);
        // The best is raised after the start, so the first press submits 7 before showing. The
        // second press submits nothing because 7 is no longer new.
        Assert.Matches("submits 7 to classic-best\r?\n.*shows the leaderboards", Do("click Canvas showleaderboard"));
        var again = Do("click Canvas showleaderboard");
        Assert.DoesNotContain("submits", again);
        Assert.Contains("shows the leaderboards", again);
    }

    [Fact]
    public void PlayButtonsShowTheLoadedAdAndLoadTheirScene()
    {
        Assert.Contains("interstitial ad", Start("click Canvas PlayGameClassic"));
        Assert.Equal("ClassicGamePlay", Scene);
        Assert.Contains("interstitial ad", Do("back", "click Canvas PlayGameTimeAttack"));
        Assert.Equal("TimeAttackGamePlay", Scene);
    }

    [Fact]
    public void LifetimeTotalsAddTheLastGamesOnce()
    {
        PlayerPrefs.SetInt("ClassicTotalScore", 10);
        PlayerPrefs.SetInt("ClassicScore", 4);
        PlayerPrefs.SetInt("TimeScore", 2);
        Start();
        // The lifetime total is 10 + 4 = 14 and the time total is 0 + 2 = 2. Returning from a game
        // leaves 14, so the last game is added once.
        Assert.Equal("14", Text("ClassicTotal"));
        Assert.Equal("2", Text("TimeTotal"));
        Do("click Canvas PlayGameClassic", "back", "wait 0.1");
        Assert.Equal("14", Text("ClassicTotal"));
    }
}
