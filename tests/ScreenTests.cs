/*
 * Drives the splash and home screens through GameTest's Run commands (wait, call, click), Find,
 * Restart and ToHome, then checks active objects, saved values, logged analytics events and sound
 * output. The splash tests compare a first launch with later ones. The home tests cover restoring
 * and unlocking plates from OpenPlates and BestScore, the requirement pop-up, Arabic labels and
 * the camera preset chosen for a screen resolution.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
	/// <summary>Still at Splash 0.1 s before the delay and at Home 0.1 s after it.</summary>
	void GoesHomeAfter(double seconds)
	{
		// Invariant formatting keeps the decimal separator a dot in any culture.
		Run(FormattableString.Invariant($"wait {seconds - 0.1}"));
		Assert.NotNull(Find<Splash>());
		// Another 0.2 s lands 0.1 s past the delay, so the switch must fall inside that 0.2 s
		// window.
		Run("wait 0.2");
		Assert.NotNull(Find<HomeManger>());
	}

	[Fact]
	public void FirstLaunchAsksThenSavesTheChoicesAndGoesHomeAfter3_7s()
	{
		Assert.True(Find<Splash>().AskPanel.activeSelf);
		// Before any choice, effects are already saved at level 1 and play, while music starts
		// muted.
		Assert.Equal(1, SaveLoad.GetInt("FxLevel"));
		Assert.Contains("sound: MuteMusic StopSound", Output);
		Assert.Contains("sound: UnMuteFx PlaySound", Output);

		// Argument 1 picks Arabic and turns music on, as the saved Ar and MusicLevel values and
		// the two logged events show. FirstLoad is saved too, which is what the next test relies
		// on to skip the panel.
		Run("call Splash.LangugeChanger 1", "call Splash.MuteMusic 1");
		Assert.Equal(1, SaveLoad.GetInt("Ar"));
		Assert.Equal(1, SaveLoad.GetInt("MusicLevel"));
		Assert.Equal(1, SaveLoad.GetInt("FirstLoad"));
		Assert.Equal(new[] { "Arabic Selected", "Play Music" }, Firebase.Analytics.FirebaseAnalytics.Logged);
		GoesHomeAfter(3.7);
	}

	[Fact]
	public void ALaterLaunchShowsTheNameAndStoryAndAppliesTheSavedEffectsLevel()
	{
		// Making a choice sets FirstLoad, so after Restart the ask panel stays hidden. The saved
		// FxLevel of 0 makes the splash mute effects.
		Run("call Splash.MuteMusic 0");
		SaveLoad.SetInt("FxLevel", 0);
		Restart();
		var splash = Find<Splash>();
		Assert.False(splash.AskPanel.activeSelf);
		Assert.True(splash.Name.activeSelf && splash.Story.activeSelf && splash.GameName.activeSelf);
		Assert.Contains("sound: MuteFx StopSound", Output);
		GoesHomeAfter(3.5);
	}

	[Fact]
	public void PlatesAreRestoredFromOpenPlates()
	{
		// With 3 open, plates 0 to 2 sit at their table positions with their lock sprite off,
		// plate 3 stays hidden, and the next unlock needs 1200 points.
		SaveLoad.SetInt("OpenPlates", 3);
		ToHome();
		var plates = Find<UnlockSystem>().Plates;
		for (int i = 0; i < 3; i++)
		{
			Assert.True(plates[i].Opject.activeSelf && plates[i].Open);
			Assert.Equal(plates[i].PosInTable.position, plates[i].Opject.transform.position);
			Assert.False(plates[i].Unlocked.GetComponent<SpriteRenderer>().enabled);
		}
		Assert.False(plates[3].Opject.activeSelf);
		Assert.Equal(1200, UnlockSystem.ToUnlockNew);
	}

	[Fact]
	public void ABestScoreThatReachesTheNextPlatesUnlocksThemOneAfterAnother()
	{
		// A score of 800 reaches plates 1 and 2 but not plate 3. They come in one at a time, so
		// plate 2 is still hidden while plate 1 moves.
		SaveLoad.SetInt("BestScore", 800);
		ToHome();
		var plates = Find<UnlockSystem>().Plates;
		Assert.True(plates[1].Opject.activeSelf);
		Assert.False(plates[2].Opject.activeSelf);
		Run("wait 10");
		Assert.True(Vector3.Distance(plates[1].PosInTable.position, plates[1].Opject.transform.position) <= 0.01f);
		Assert.False(plates[1].Unlocked.activeSelf);
		Run("wait 10");
		Assert.True(Vector3.Distance(plates[2].PosInTable.position, plates[2].Opject.transform.position) <= 0.01f);
		Assert.Equal(3, SaveLoad.GetInt("OpenPlates"));
		Assert.False(plates[3].Opject.activeSelf);
	}

	[Fact]
	public void OtherwiseTheNextRequirementPopsUpAfter1_5s()
	{
		ToHome();
		var home = Find<HomeManger>();
		// With default data the pop-up appears between 1 and 1.3 s and shows 300.
		Run("wait 1");
		Assert.False(home.PopReqPoint.activeSelf);
		Run("wait 0.3");
		Assert.True(home.PopReqPoint.activeSelf);
		Assert.Equal("300", home.PopReqPoint.GetComponentInChildren<Text>().text);
	}

	[Fact]
	public void TappingAPlateShowsItsPointsUnlessAPanelIsOpen()
	{
		ToHome();
		Run("wait 4");
		var home = Find<HomeManger>();
		// An open exit panel blocks the tap; once it is closed, tapping Plate1 shows 0.
		home.ExitPanel.SetActive(true);
		Run("click Plate1");
		Assert.False(home.PopReqPoint.activeSelf);
		home.ExitPanel.SetActive(false);
		Run("click Plate1");
		Assert.True(home.PopReqPoint.activeSelf);
		Assert.Equal("0", home.PopReqPoint.GetComponentInChildren<Text>().text);
	}

	[Fact]
	public void ArabicShowsTheArabicLabelAndArabicFixRewritesItsLabel()
	{
		Run("call Splash.LangugeChanger 1", "call Splash.MuteMusic 1", "wait 4");
		// GameObject.Find returns only active objects, so the English label gives null.
		Assert.True(GameObject.Find("Ar").activeSelf);
		Assert.Null(GameObject.Find("Eng"));
		// The expected text comes from the fixer itself with the same arguments, not from a fixed
		// string.
		Assert.Equal(ArabicSupport.ArabicFixer.Fix("رمضان كريم", true, true), GameObject.Find("Greeting").GetComponent<Text>().text);
	}

	[Fact]
	public void ScreenResizerTakesTheNearestPreset()
	{
		// A 1080 by 2340 screen gives orthographic size 6 and camera height -0.5.
		Screen.SetResolution(1080, 2340, true);
		ToHome();
		Assert.Equal(6, Camera.main.orthographicSize);
		Assert.Equal(-0.5f, Camera.main.transform.position.y);
	}
}
