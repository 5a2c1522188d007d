/*
 * Drives each mini-game with scripted taps, strokes, tilts and waits, then checks the shared score
 * and lives with Won and Lost. Screen points follow Stroke's mapping of 540 plus 192 per world
 * unit across and 960 plus 192 per unit up. So y 1800 is 4.375 units above centre and y 500 is
 * about 2.4 below.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each game loaded after Splash, as playing its scene in the editor does; a win adds 100 plus 5 to
/// 24 points and a loss takes a life.
/// </summary>
public class MiniGameTests : GameTest
{
	[Fact]
	public void TracingTheShownPathInOneStrokeWins()
	{
		Run("load Input");
		var path = Find<InputManger>().GameLine.pointList;
		Stroke(path[0], path[path.Count / 2], path[^1]);
		Won();
		Assert.True(Find<InputManger>().WinLoseClip.GetBool("Win"));
	}

	[Fact]
	public void AStrokeOffThePathLoses()
	{
		Run("load Input");
		var path = Find<InputManger>().GameLine.pointList;
		// The middle point is 2 units right and 2 units up from the start, about 2.8 units off the
		// path.
		Stroke(path[0], path[0] + new Vector3(2, 2), path[^1]);
		Lost();
	}

	[Fact]
	public void DrawingOverTheShapeWinsAndTimeUpLoses()
	{
		Run("load NmNm");
		var shape = Find<NmNmManger>().GameLine.pointList;
		Stroke(shape[0], shape[1], shape[2], shape[3], shape[3]);
		Won();
		Replay("NmNm");
		Run("wait 6");
		Assert.Equal(2, Main.Lifes);
		Assert.True(Find<NmNmManger>().WinLoseClip.GetBool("Lose"));
	}

	[Fact]
	public void AStrokeHeldThroughTheCheckCountsOnceAndDenseDotsOnOneCornerDoNotWin()
	{
		// 348 and 732 map to world x of -1 and 1, and 768 and 1152 map to y of -1 and 1. The
		// stroke therefore runs round three sides of a 2-unit square, held 1.1 s at the second
		// corner. Its five points are the down, three drags and the up.
		Run("load NmNm", "down 348 768", "drag 732 768", "wait 1.1", "drag 732 1152", "drag 348 1152", "up 348 1152");
		Won();
		Assert.Equal(5, Find<NmNmManger>().pointList.Count);
		Replay("NmNm");
		var corner = Find<NmNmManger>().GameLine.pointList[0];
		// Seventy points alternate 0.2 units either side of one corner, 0.4 units or about 77
		// pixels apart, so many dots pile onto one place.
		Stroke(Enumerable.Range(0, 70).Select(i => corner + new Vector3(i % 2 == 0 ? -0.2f : 0.2f, 0)).ToArray());
		Run("wait 6");
		Lost();
	}

	[Fact]
	public void TiltingAgainstTheLeanUntilTheTimeIsUpWins()
	{
		Run("load Twazon");
		var game = Find<TwazonManger>();
		for (int i = 0; i < 30; i++)
		{
			// eulerAngles.z runs from 0 to 360, and this maps it to -180 to 180. So 350 becomes
			// -10, and the tilt sent is -0.4.
			float lean = game.transform.eulerAngles.z > 180 ? game.transform.eulerAngles.z - 360 : game.transform.eulerAngles.z;
			Run("tilt " + (lean * 0.04f).ToString(System.Globalization.CultureInfo.InvariantCulture), "wait 0.25");
		}
		Won();
		Assert.True(game.GetComponent<Animator>().GetBool("Win"));
	}

	[Fact]
	public void LeaningPastTheLimitLoses()
	{
		Run("load Twazon", "wait 3");
		Lost();
		// 271 degrees is -89 on the -180 to 180 scale used in the tilting test.
		Assert.Equal(271, Find<TwazonManger>().transform.eulerAngles.z);
	}

	void DrinkUntilTheCall()
	{
		Run("load Drinking", "down 540 500", "up 540 500");
		// Polls in 0.1 s steps, for at most 6 s, until the call object shows.
		for (int i = 0; i < 60 && !Find<DrinkingManger>().Athan.activeSelf; i++)
			Run("wait 0.1");
	}

	[Fact]
	public void StoppingAfterTheCallHavingDrunkEnoughWins()
	{
		DrinkUntilTheCall();
		Run("down 540 1800", "down 540 500");
		Won();
	}

	[Fact]
	public void StillDrinkingWhenTheGraceEndsLosesAndTheMusicComesBackAfterTheCall()
	{
		// Music is set on so that its return shows up as an UnMuteMusic event in the output.
		SaveLoad.SetInt("MusicLevel", 1);
		DrinkUntilTheCall();
		Run("wait 1");
		Lost();
		Assert.True(Find<DrinkingManger>().DrinkAnimator.GetBool("Lose"));
		Run("wait 1.2");
		Assert.Null(Find<ScoreManger>());
		Assert.Contains("sound: UnMuteMusic PlaySound", Output);
	}

	[Fact]
	public void DrinkingTooLittleLoses()
	{
		Run("load Drinking");
		while (!Find<DrinkingManger>().PlayOver)
			Run("wait 0.1");
		Lost();
		Assert.True(Find<DrinkingManger>().DrinkAnimator.GetBool("Lose2"));
	}

	/// <summary>Loads the morsels game until it comes up at the time of day asked for.</summary>
	LqmaManger Lqma(bool day)
	{
		Replay("Lqma");
		// Replay resets the score and drops what the previous load scheduled, so each reload
		// starts clean until Day matches.
		while (Find<LqmaManger>().Day != day)
			Replay("Lqma");
		return Find<LqmaManger>();
	}

	[Fact]
	public void AtNightEatingEveryMorselWinsAndTimeUpLoses()
	{
		var game = Lqma(false);
		Assert.True(game.NightWindow.activeSelf);
		for (int i = 0; i < 5; i++)
			Run("down 540 1800", "up 540 1800");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Lqma"));
		Won();

		game = Lqma(false);
		Run("down 540 500", "up 540 500", "wait 6");
		Assert.Equal(2, Main.Lifes);
		Assert.True(game.Athan.activeSelf && game.LoseSlap.activeSelf);
	}

	[Fact]
	public void ByDayWaitingWinsAndATapBelowTheTopBandLoses()
	{
		Lqma(true);
		Run("wait 6");
		Won();

		var game = Lqma(true);
		// A tap high on screen by day does not end the round; the lower tap that follows does.
		Run("down 540 1800", "up 540 1800");
		Assert.False(game.PlayOver);
		Run("down 540 500");
		Assert.Equal(2, Main.Lifes);
		Assert.True(game.LoseSlap.activeSelf);
	}

	[Fact]
	public void EscapePausesAndResumesAndToHomeResetsTheRun()
	{
		Run("load Input", "key Escape");
		var panel = Find<pauseManger>().transform.GetChild(0).gameObject;
		Assert.True(pauseManger.Paused && panel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("sound: MuteFx StopSound", Output);
		// Fifteen seconds at time scale 0 cost no life.
		Run("wait 15");
		Assert.Equal(3, Main.Lifes);
		Run("key Escape");
		Assert.False(pauseManger.Paused || panel.activeSelf);
		Assert.Equal(1, Time.timeScale);

		Run("background");
		Assert.True(pauseManger.Paused);
		Main.Lifes = 1;
		Main.NumOfGames = 4;
		Run("call pauseManger.ToHome", "wait 0.1");
		Assert.NotNull(Find<HomeManger>());
		Assert.False(pauseManger.Paused);
		Assert.Equal(3, Main.Lifes);
		Assert.Equal(0, Main.NumOfGames);
		Assert.Equal(1, Time.timeScale);
	}
}
