/*
 * Checks that AutoHide's one-second timer counts only scaled time: 0.5 s, then 2 s at time scale 0
 * that do not count, then 0.6 s, reaching 1.1 counted seconds; showing the popup again restarts
 * the timer.
 */
using UnityEngine;
using Xunit;

public class EngineTests : GameTest
{
	[Fact]
	public void AutoHideFiresAfterItsTimerOnScaledTimeAndNotWhileTimeIsStopped()
	{
		var popup = new GameObject("Popup");
		popup.SetActive(false);
		popup.AddComponent<AutoHide>().Timer = 1;
		popup.SetActive(true);
		Run("wait 0.5");
		Time.timeScale = 0;
		Run("wait 2");
		Assert.True(popup.activeSelf);
		Time.timeScale = 1;
		Run("wait 0.6");
		Assert.False(popup.activeSelf);

		popup.SetActive(true);
		Run("wait 1.1");
		Assert.False(popup.activeSelf);
	}
}
