using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host afresh at Splash, with an empty temporary data folder, and reads what
/// the game and the stand-ins print.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(output);
		Restart();
	}

	protected string Output { get { return output.ToString(); } }
	protected static MainManger Main { get { return MainManger.instance; } }

	/// <summary>Starts the host again on the same data folder, as a later launch does.</summary>
	protected void Restart()
	{
		Host.Start(Path.Combine(folder, "data"));
	}

	protected void Run(params string[] lines)
	{
		foreach (var line in lines)
			Host.Run(line);
	}

	protected static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}

	/// <summary>Presses at the first world point, drags through the others and lets go at the last.</summary>
	protected void Stroke(params Vector3[] points)
	{
		for (int i = 0; i < points.Length; i++)
			Run(FormattableString.Invariant($"{(i == 0 ? "down" : "drag")} {540 + 192 * points[i].x} {960 + 192 * points[i].y}"));
		Run(FormattableString.Invariant($"up {540 + 192 * points[^1].x} {960 + 192 * points[^1].y}"));
	}

	protected void Won()
	{
		Assert.InRange(Main.TotalScore, 105, 124);
		Assert.Equal(3, Main.Lifes);
	}

	protected void Lost()
	{
		Assert.Equal(0, Main.TotalScore);
		Assert.Equal(2, Main.Lifes);
		Assert.True(Main.LoseAnim);
	}

	/// <summary>Plays the scene again from a fresh score, dropping the next game that a result set off.</summary>
	protected void Replay(string scene)
	{
		Main.CancelInvoke();
		Main.TotalScore = 0;
		Main.Lifes = 3;
		Run("load " + scene);
	}

	/// <summary>Past the ask panel to Home: English, music on.</summary>
	protected void ToHome()
	{
		Run("call Splash.LangugeChanger 0", "call Splash.MuteMusic 1", "wait 4");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("error:", Output);
		Directory.Delete(folder, true);
	}
}
