/*
 * Plays the remaining mini-games with clicks by object name, taps and holds, and checks each win
 * or loss with Won and Lost. It also checks the animator flags and objects that each game sets
 * afterwards. The last two tests add the Shake and levelShifter components to fresh objects and
 * exercise them directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoreMiniGameTests : GameTest
{
	[Fact]
	public void FoldingEveryPastryWithThreeTapsWins()
	{
		Run("load Fold");
		for (int i = 0; i < 3; i++)
			Run("click Smposk1", "click Smposk2");
		Won();
		Run("wait 1");
		Assert.True(Find<FoldManger>().LoseAnimGrp.GetBool("FoldWin"));
	}

	[Fact]
	public void PastriesLeftUnfoldedWhenTimeIsUpLose()
	{
		Run("load Fold", "click Smposk1", "wait 3.1");
		Lost();
		Run("wait 0.8");
		Assert.True(Find<FoldManger>().LoseAnimGrp.GetBool("FoldLose"));
	}

	static GameObject Pastry(bool right)
	{
		// Returns the first pastry whose RighChouse matches; First throws if the scene has none.
		return GameObject.FindGameObjectsWithTag("smposk").First(o => o.GetComponent<smposk>().RighChouse == right);
	}

	[Fact]
	public void PickingTheRightPastryWins()
	{
		Run("load Smposk");
		Run("click " + Pastry(true).name, "wait 0.6");
		Won();
		Assert.True(Find<SmposkManger>().SmposkWin.activeSelf);
	}

	[Fact]
	public void AWrongPickLeavesTheRoundToTheTimer()
	{
		Run("load Smposk");
		var wrong = Pastry(false);
		Run("click " + wrong.name);
		var game = Find<SmposkManger>();
		Assert.False(game.PlayOver);
		// A wrong pastry shows the other filling: Jbn in a round where LhmaGame is set, and Lhma
		// otherwise.
		Assert.Equal(game.LhmaGame ? "Jbn" : "Lhma", wrong.GetComponent<SpriteRenderer>().sprite.name);
		Run("wait 3.8");
		Lost();
		Assert.True(game.SmposkLose.GetBool("SmposkLose"));
	}

	[Fact]
	public void TappingUntilTimeIsUpWinsAndTheTvSwitchesOff()
	{
		Run("load Moslsl");
		var game = Find<MoslslManger>();
		// 72 taps, each followed by 0.07 s, add up to 5.04 s of play. That is just short of the
		// 5.1 s after which the untouched meter loses in the next test.
		for (int i = 0; i < 72; i++)
			Run("down 540 900", "up 540 900", "wait 0.07");
		Won();
		Run("wait 1.5");
		Assert.True(game.WinClip.activeSelf);
		Assert.False(game.TvLight2.activeSelf);
		Assert.True(game.TvLight.GetComponent<Animator>().GetBool("off"));
		Assert.Contains("sound: Fx/TvOff PlaySound", Output);
	}

	[Fact]
	public void AFullAngerMeterLoses()
	{
		Run("load Moslsl", "wait 5.1");
		Lost();
		Assert.True(Find<MoslslManger>().LoseClip.activeSelf);
	}

	[Fact]
	public void ReleasingInsideTheWindowWins()
	{
		// 540 600 is about 1.9 units below centre. The 1.4 s hold falls inside the release window,
		// which a 0.5 s hold misses and a 2 s hold overruns.
		Run("load Vemto", "down 540 600", "wait 1.4", "up 540 600");
		Won();
		Assert.True(Find<VemtoManger>().Ice1.velocity.x > 0);
		Run("wait 2");
		Assert.True(Find<VemtoManger>().LoseAnimGrp.GetBool("VemtoWin"));
	}

	[Fact]
	public void ReleasingTooEarlyOrHoldingTooLongLoses()
	{
		Run("load Vemto", "down 540 600", "wait 0.5", "up 540 600");
		Lost();
		Run("wait 2");
		Assert.True(Find<VemtoManger>().LoseAnimGrp.GetBool("VemtoLose2"));

		Replay("Vemto");
		Run("down 540 600", "wait 2");
		Lost();
		var game = Find<VemtoManger>();
		Assert.True(game.Over1.activeSelf && game.Over2.activeSelf);
	}

	[Fact]
	public void IceIsLiftedInTheLiquidAndSoundsOnACollision()
	{
		Run("load Vemto");
		var game = Find<VemtoManger>();
		game.Vemto.localScale = new Vector3(1, 0.5f, 1);
		game.Ice2.gameObject.SendMessage("OnTriggerStay2D", game.Vemto.GetComponent<Collider2D>());
		// The stub's AddForce adds force times fixedDeltaTime at mass 1, so for a body at rest
		// this means an upward force of 24 in this one step.
		Assert.Equal(24 * Time.fixedDeltaTime, game.Ice2.velocity.y, 4);
		game.Ice2.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
		Assert.Contains("sound: Fx/Ice PlaySound", Output);
	}

	[Fact]
	public void ShakeJittersAroundWhereItStarted()
	{
		var shake = new GameObject("Lantern").AddComponent<Shake>();
		shake.transform.position = new Vector3(1, 2);
		shake.Size = 0.3f;
		shake.Smoth = 0.05f;
		Run("wait 1");
		float away = Vector3.Distance(shake.transform.position, new Vector3(1, 2));
		Assert.InRange(away, 0.0001f, 0.43f);
	}

	[Fact]
	public void LevelShifterLoadsItsSceneAfterItsDelayOnly()
	{
		var never = new GameObject("Never").AddComponent<levelShifter>();
		never.LevelName = "Home";
		var shifter = new GameObject("Shifter").AddComponent<levelShifter>();
		shifter.LevelName = "LevelUp";
		shifter.LoadAfter = 1;
		Run("wait 0.9");
		// At 0.9 s the first scene is still up; 0.2 s later, LevelUp's SpeedingPage is found, and
		// Home was never loaded.
		Assert.NotNull(Find<Splash>());
		Run("wait 0.2");
		Assert.NotNull(Find<SpeedingPage>());
	}
}
