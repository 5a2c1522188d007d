/*
 * Follows a whole run across scenes: MainManger's shared lives, level, game count and recent-game
 * list, then the game-over screen with its ads and sharing, the level-up page and messaging. Most
 * tests set MainManger fields or SaveLoad keys directly and call its methods, rather than playing
 * games.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	/// <summary>What a mini-game does when it takes the last life.</summary>
	void LoseTheLastLife()
	{
		// Zero lives, with LoseAnim set and LoadScore called, is the game-over path; the 0.5 s
		// wait lets the score scene come up.
		Main.Lifes = 0;
		Main.LoseAnim = true;
		Main.LoadScore();
		Run("wait 0.5");
	}

	[Fact]
	public void ARunWithNoInputEndsAtGameOverAndHomeThenUnlocksTheNewPlate()
	{
		ToHome();
		Run("call HomeManger.Play");
		Assert.NotNull(Find<ScoreManger>());
		Assert.Contains("ad: banner hidden", Output);
		// The score is set to 400, so the best score saved at game over must land between 400 and
		// 1000.
		Main.TotalScore = 400;
		Run("wait 1.5");
		Assert.Contains("scene: " + Main.Last3Game[0], Output);
		// With no input, each game is lost in turn; the loop waits up to 120 s for the last life
		// to go.
		for (int i = 0; i < 120 && Main.Lifes > 0; i++)
			Run("wait 1");
		Run("wait 3");
		var score = Find<ScoreManger>();
		Assert.True(score.GameOverPanel.activeSelf && score.RewordedButton.activeSelf);
		Assert.InRange(SaveLoad.GetInt("BestScore"), 400, 1000);
		Assert.Equal(SaveLoad.GetInt("BestScore").ToString(), score.BestScore.text);
		// NewPlateReady is 1 after this game over and becomes -1 once Home has shown the unlocked
		// plate.
		Assert.Equal(1, SaveLoad.GetInt("NewPlateReady"));

		Run("call ScoreManger.FastLoad", "wait 0.1");
		Assert.Equal((3, 1, 0), (Main.Lifes, Main.Level, Main.NumOfGames));
		Assert.True(Find<UnlockSystem>().Plates[1].Opject.activeSelf);
		Assert.Equal(-1, SaveLoad.GetInt("NewPlateReady"));
	}

	[Fact]
	public void ALevelEndsAfterNineSevenThenFiveGamesOrSixFiveThenThreePast500()
	{
		// Each tuple is the level, the games in that level and the stored best score. With a best
		// of 600, past 500, levels 1, 2 and 4 end after 6, 5 and 3 games, instead of 9, 7 and 5.
		foreach (var (level, games, best) in new[] { (1, 9, 0), (2, 7, 0), (3, 5, 0), (1, 6, 600), (2, 5, 600), (4, 3, 600) })
		{
			SaveLoad.SetInt("BestScore", best);
			Main.Level = level;
			// For example, at level 1 with best 0, NumOfGames is set to 8. The first NextGame
			// stays on level 1, and the second moves to level 2 with NumOfGames 1.
			Main.NumOfGames = games - 1;
			Main.NextGame();
			Assert.Equal(level, Main.Level);
			Main.NextGame();
			Assert.Equal(level + 1, Main.Level);
			Assert.Equal(1, Main.NumOfGames);
			Main.CancelInvoke();
		}
		// The loop leaves Level at 5 with a best of 600. With NumOfGames at 3, this call ends the
		// level, so the speeding page shows and then the newest game in the recent list loads.
		Main.NumOfGames = 3;
		Main.NextGame();
		Run("wait 1.6");
		Assert.NotNull(Find<SpeedingPage>());
		Assert.Contains("sound: Music/Play PlaySound", Output);
		Run("wait 1.5");
		Assert.Contains("scene: " + Main.Last3Game[4], Output);
	}

	[Fact]
	public void TheNextGameIsUnplayedThisLevelAndNotAmongTheLastFive()
	{
		var games = Main.MiniGames;
		Main.Played = games.Select((g, i) => i > 1).ToArray();
		// Only games 0 and 1 are unplayed, and 0 is among the last five, so game 1 is picked. The
		// list drops its oldest entry and appends game 1.
		Main.Last3Game = new[] { games[5], games[6], games[7], games[0], games[8] };
		Main.NextGame();
		Assert.Equal(new[] { games[6], games[7], games[0], games[8], games[1] }, Main.Last3Game);
		Assert.Equal(1, Main.Level);

		// This call moves to level 2, and the new pick must come from games 2 to 5.
		Main.NextGame();
		Assert.Equal(2, Main.Level);
		Assert.DoesNotContain(Main.Last3Game[4], games.Take(2).Concat(games.Skip(6)));
	}

	[Fact]
	public void GameOverShowsTheBestScoreMirroredForArabicThenEverySecondEndAnInterstitial()
	{
		SaveLoad.SetInt("Ar", 1);
		SaveLoad.SetInt("BestScore", 250);
		LoseTheLastLife();
		var score = Find<ScoreManger>();
		Assert.True(score.GameOverPanel.activeSelf && score.RewordedButton.activeSelf);
		Assert.True(score.TmraAnim[0].GetBool("E"));
		Assert.True(score.Ajma[1].activeSelf && score.Ajma[2].activeSelf && !score.Ajma[0].activeSelf);
		Assert.Equal(("250", -1.2f), (score.BestScore.text, score.BestScore.rectTransform.localPosition.x));

		LoseTheLastLife();
		// The second game over shows an interstitial, resets AdsCount to 0 and hides the rewarded
		// button.
		Assert.Contains("ad: interstitial shown and closed", Output);
		Assert.Equal(0, SaveLoad.GetInt("AdsCount"));
		Assert.False(Find<ScoreManger>().RewordedButton.activeSelf);
	}

	[Fact]
	public void TheRewardedVideoRestartsWithFourLivesUntilThatRunEnds()
	{
		LoseTheLastLife();
		Run("call ScoreManger.ShowReworded", "wait 0.6");
		Assert.Contains("ad: rewarded video shown, finished and closed", Output);
		Assert.Equal((4, true), (Main.Lifes, Main.With4Lifes));
		var score = Find<ScoreManger>();
		Assert.True(score.RewordedTmraAnim.gameObject.activeSelf);
		Assert.Equal(1.4f, score.TmraAnim[1].transform.position.x, 4);

		LoseTheLastLife();
		Assert.True(Find<ScoreManger>().RewordedTmraAnim.GetBool("E"));
		Assert.Contains("ad: banner shown", Output);
		Assert.False(Main.With4Lifes);
		Run("call ScoreManger.FastLoad", "call HomeManger.Play", "wait 0.1");
		Assert.True(Find<ScoreManger>().TmraAnim.All(t => t.gameObject.activeSelf));
	}

	[Fact]
	public void SharingTheScoreOnAndroidSendsAnIntent()
	{
		// On Android, ShareScore builds an intent through AndroidJavaObject, and the stub prints
		// it when startActivity is called.
		Application.platform = RuntimePlatform.Android;
		SaveLoad.SetInt("BestScore", 500);
		LoseTheLastLife();
		Run("call ScoreManger.ShareScore");
		Assert.Contains("android: startActivity android.content.Intent setAction(android.content.Intent.ACTION_SEND) setType(text/plain) putExtra(android.content.Intent.EXTRA_TEXT, I've Scored 500 in", Output);
		Assert.Contains("analytics: Share On Twitter2", Output);
	}

	[Fact]
	public void ShareImageCanvasHidesTheButtonsWritesAPngAndSharesItOnAndroid()
	{
		Application.platform = RuntimePlatform.Android;
		SaveLoad.SetInt("BestScore", 300);
		LoseTheLastLife();
		var share = Find<ShareImageCanvas>();
		share.ButtonShare();
		Assert.True(share.TheBest.activeSelf && !share.Buttons[0].activeSelf);
		Assert.Equal("300", share.BestScore.text);
		Run("wait 0.02");
		Assert.True(share.Buttons[0].activeSelf && !share.TheBest.activeSelf);
		var png = File.ReadAllBytes(Directory.GetFiles(Application.persistentDataPath, "*.png").Single());
		// These are the same four opening bytes that the stub's EncodeToPNG writes.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Contains("EXTRA_STREAM, android.net.Uri parse(file://" + Application.persistentDataPath, Output);
	}

	[Fact]
	public void LevelUpShowsTheLevelsObjectAndFastPastLevelFour()
	{
		Main.Level = 2;
		Run("load LevelUp");
		Assert.True(GameObject.Find("Speed2").activeSelf);
		Run("wait 4");
		Assert.Equal(0, GameObject.Find("LevelLabel").GetComponentInChildren<UnityEngine.UI.Text>().color.a);

		Main.Level = 6;
		Run("load LevelUp");
		var fast = GameObject.Find("Speed3") ?? GameObject.Find("Speed4");
		Assert.Equal(1.5f, fast.GetComponent<Animator>().speed);
	}

	[Fact]
	public void MessagingLogsTheTokenAndMessages()
	{
		// The Firebase stub hands each new subscriber a GUID in N format, which is 32 hex digits,
		// so subscribing at start logs it.
		Assert.Matches("Received Registration Token: [0-9a-f]{32}", Output);
		Firebase.Messaging.FirebaseMessaging.Deliver("sender");
		Assert.Contains("Received a new message", Output);
	}
}
