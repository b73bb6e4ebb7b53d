using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the level that example/ builds, with the commands a user types.
public class LevelTests {
	// What the ad stand-in writes.
	readonly StringWriter ads = new();

	/// <summary>
	/// xUnit makes a new instance for each test, so every test counts ads from an empty writer.
	/// </summary>
	public LevelTests()
	{
		Console.SetOut(ads);
	}

	static void Play(int level, params string[] commands)
	{
		// LoadLevel only takes effect at the end of a frame. Load's wait runs that frame and then
		// the one after it, so the new scene's start screen is already shown when Play sends its
		// commands.
		Level.Load(level);
		foreach (var command in commands)
			Level.Do(command);
	}

	static bool Shown(string name)
	{
		return Level.Shown().Contains(name);
	}

	[Fact]
	public void StartScreenShowsTheDescriptionUntilEnter()
	{
		Play(1);
		Assert.True(Shown("Description"));
		Assert.False(Shown("Player") || Shown("GameplayUi"));
		Level.Do("click enter");
		Assert.False(Shown("Description"));
		Assert.True(Shown("Player") && Shown("GameplayUi"));
	}

	[Fact]
	public void DescriptionBackLoadsSceneZeroAndLevelButtonsTheirScenes()
	{
		Play(1, "key Escape");
		Assert.Equal(0, Application.loadedLevel);
		Play(1, "click StartLevel2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ScoreLabelFollowsTheScoreAndALoadStartsItAtZero()
	{
		Play(1, "click enter", "score 3");
		Assert.Contains("Total Score  = 3", Level.Labels());
		Play(1, "click enter");
		Assert.Contains("Total Score  = 0", Level.Labels());
	}

	[Fact]
	public void TimerCountsDownAndRunningOutIsGameOver()
	{
		Play(1, "click enter");
		Assert.Contains("Timer : 1:30", Level.Labels());
		Level.Do("wait 30");
		Assert.Contains("Timer : 0:59", Level.Labels());
		Level.Do("wait 61");
		Assert.True(Shown("GameOverPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void EscapePausesAndResumeBringsPlayBack()
	{
		Play(1, "click enter", "key Escape");
		Assert.True(Shown("PausePanel"));
		Assert.False(Shown("Player") || Shown("HudUi"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Level.Do("click resumegame");
		Assert.False(Shown("PausePanel"));
		Assert.True(Shown("Player") && Shown("HudUi"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Level.Do("click pausebutton");
		Assert.True(Shown("PausePanel"));
	}

	[Fact]
	public void ReachingTheTargetInTimeClearsAndMarksTheLevel()
	{
		Play(6, "click enter", "wait 89", "score 10", "wait 1");
		Assert.False(Shown("ClearPanel"));
		Level.Do("wait 1");
		Assert.True(Shown("ClearPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("level6"));
	}

	[Fact]
	public void NextRetryAndMenuLoadTheirScenesWithScoreAndFlagsReset()
	{
		Play(4, "click enter", "score 3", "click pausebutton", "click retrygame");
		Assert.Equal(4, Application.loadedLevel);
		// A reload shows the start screen again, so enter must be clicked before the score label
		// can be checked.
		Level.Do("click enter");
		Assert.Contains("Total Score  = 0", Level.Labels());
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
		Level.Do("click gotnext");
		Assert.Equal(5, Application.loadedLevel);
		Level.Do("click enter");
		Level.Do("click gotmenu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HitSlowsTimeForTwoSecondsOfGameTimeAndRemovesTheEnemy()
	{
		Play(1, "click enter", "hit Enemy1");
		Assert.Equal(0.7f, Time.timeScale);
		Assert.DoesNotContain(Engine.objects, o => o.name == "Enemy1");
		// At time scale 0.7, each 0.1 s frame gives a deltaTime of 0.07. So wait 2 adds only 1.4 s
		// of game time, still short of 2, and the following wait 1 brings the total to 2.1.
		Level.Do("wait 2");
		Assert.Equal(0.7f, Time.timeScale);
		Level.Do("wait 1");
		Assert.Equal(1, Time.timeScale);
	}

	// The rules they rest on.

	[Fact]
	public void NoClearBelowTheTarget()
	{
		Play(7, "click enter", "score 9", "wait 3");
		Assert.False(Shown("ClearPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("level7"));
	}

	[Fact]
	public void TargetReachedAfterTimeRanOutIsGameOverNotClear()
	{
		Play(8, "click enter", "wait 91", "score 10", "wait 3");
		Assert.True(Shown("GameOverPanel"));
		// Also when the clear comes due in the frame that time runs out.
		gamecontroler.isgmeclear = true;
		Level.Do("wait 0.1");
		Assert.False(Shown("ClearPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("level8"));
	}

	[Fact]
	public void EachAdIsAskedForOncePerLevelLoad()
	{
		Play(1, "click enter", "key Escape", "click resumegame", "key Escape", "click resumegame", "wait 91");
		Play(1, "click enter", "key Escape");
		// The expected counts are per load. Two loads give two sequence 2 lines, even though the
		// first load pauses twice, and one sequence 3 line.
		var lines = ads.ToString().Split('\n');
		Assert.Equal(2, lines.Count(line => line.Contains("sequence 2")));
		Assert.Single(lines, line => line.Contains("sequence 3"));
	}
}
