/*
 * Checks that SaveLoad keeps int, bool, string and float values through a Restart, that a second
 * SetInt on a key replaces the first, that unknown or deleted keys read as each type's default,
 * and where the int file is written on each platform.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SavedDataTests : GameTest
{
	[Fact]
	public void ValuesOfEachKindAreKeptAcrossARestartAndDeleteAllClearsThem()
	{
		SaveLoad.SetInt("BestScore", 420);
		SaveLoad.SetInt("BestScore", 450);
		SaveLoad.SetBool("MusicSetted", true);
		SaveLoad.SetString("Name", "Ali");
		SaveLoad.SetFloat("Volume", 0.5f);
		Restart();
		// On the default platform the file name is appended to persistentDataPath with no
		// separator, unlike the iPhone case below.
		Assert.True(File.Exists(Application.persistentDataPath + "IntData"));
		Assert.Equal(450, SaveLoad.GetInt("BestScore"));
		Assert.Equal(0, SaveLoad.GetInt("Unknown"));
		Assert.True(SaveLoad.GetBool("MusicSetted"));
		Assert.Equal("Ali", SaveLoad.GetString("Name"));
		Assert.Equal(0.5f, SaveLoad.GetFloat("Volume"));

		SaveLoad.DeleteAll();
		Assert.Equal(0, SaveLoad.GetInt("BestScore"));
		Assert.False(SaveLoad.GetBool("MusicSetted"));
		Assert.Equal("", SaveLoad.GetString("Name"));
		Assert.Equal(0f, SaveLoad.GetFloat("Volume"));
	}

	[Fact]
	public void OnIPhoneTheFilesGoInsideTheDataFolder()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		SaveLoad.SetInt("Ar", 1);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "IntData")));
		Assert.Equal(1, SaveLoad.GetInt("Ar"));
	}
}
