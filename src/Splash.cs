/*
 * Runs the splash scene. On iPhone and macOS players, Awake sets a 60 fps target and a Mono
 * environment variable. On the first launch Start shows AskPanel and seeds FxLevel 1 and
 * MusicLevel 0. Later launches show the name and story, then load Home after a delay. MuteMusic
 * records the player's answer, sets FirstLoad so later launches skip the panel, and schedules
 * Home.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Fabric;

public class Splash : MonoBehaviour
{

	public GameObject AskPanel;
	public GameObject GameName;
	public GameObject Story;
	public GameObject Name;
	MainManger MainManger;
	private void Awake()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.OSXPlayer)
		{
			Application.targetFrameRate = 60;
			Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		}

	}
	void Start()
	{
		MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
		MainManger.SwitchMusic(true);
		// Any value other than 1 counts as a first launch.
		if (SaveLoad.GetInt("FirstLoad") != 1)
		{
			AskPanel.SetActive(true);
			SaveLoad.SetInt("FxLevel", 1);
			SaveLoad.SetInt("MusicLevel", 0);

		}
		else
		{
			GameName.SetActive(true);
			AskPanel.SetActive(false);
			Name.SetActive(true);
			// Marking music as set makes ChickSounds leave music alone on later launches.
			SaveLoad.SetBool("MusicSetted", true);

			if (Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.OSXPlayer)
			{
				// On iPhone and macOS the story starts at 3.7 s and Home loads at 7.2 s. Elsewhere
				// the story starts at once and Home loads at 3.5 s. Both Invoke calls use method
				// names.
				Invoke("StartAnim", 3.7f);
				Invoke("LoadHomeAfter", 7.2f);
			}
			else
			{
				StartAnim();
				Invoke("LoadHomeAfter", 3.5f);
            }
		}
		// Runs on both paths. On a first launch, the just-seeded FxLevel 1 unmutes effects and
		// MusicLevel 0 mutes music.
		ChickSounds();
	}


    /// <summary>
    /// Applies saved audio levels. Music is touched only while MusicSetted reads false. Effects are
    /// unmuted for FxLevel 1 or more and stopped otherwise.
    /// </summary>
    void ChickSounds()
    {
        if (SaveLoad.GetBool("MusicSetted") == false)
        {
            int MusicLevel = SaveLoad.GetInt("MusicLevel");
            if(MusicLevel >= 1)
            {
                EventManager.Instance.PostEvent("UnMuteMusic");
            }
            else
            {
                EventManager.Instance.PostEvent("MuteMusic", EventAction.StopSound); 
            }
        }
        int FxLevel = SaveLoad.GetInt("FxLevel");

        if (FxLevel >= 1)
        {
			print("UnMuteFx");
            EventManager.Instance.PostEvent("UnMuteFx");
        }
        else
        {
			print("MuteFx");

			EventManager.Instance.PostEvent("MuteFx", EventAction.StopSound);
        }
    }

	public void StartAnim()
	{
		Story.SetActive(true);
	}

	public void LangugeChanger(int Ar)
	{
		// Writes Ar only when it differs from the stored value. Ar 0 logs English and any other
		// value logs Arabic.
		if (SaveLoad.GetInt("Ar") != Ar)
		{
			SaveLoad.SetInt("Ar", Ar);

		}

		if(Ar == 0)
		{
			AnalyticsService.LogEvent("English Selected");
		}
		else
		{
			AnalyticsService.LogEvent("Arabic Selected");
		}
	}

	/// <summary>
	/// Level 1 or more unmutes music and 0 or less stops it. Setting FirstLoad to 1 means the ask
	/// panel is skipped on later launches.
	/// </summary>
	public void MuteMusic(int Level)
	{
		SaveLoad.SetBool("MusicSetted", true);

		if (SaveLoad.GetInt("MusicLevel") != Level)
		{
			SaveLoad.SetInt("MusicLevel", Level);

		}

		if (Level >= 1)
		{
			AnalyticsService.LogEvent("Play Music");

			EventManager.Instance.PostEvent("UnMuteMusic");
		}
		else
		{
			AnalyticsService.LogEvent("Mute Music");
			EventManager.Instance.PostEvent("MuteMusic", EventAction.StopSound);
        }
		SaveLoad.SetInt("FirstLoad", 1);
		GameName.SetActive(true);
		Invoke("LoadHomeAfter", 3.7f);
    }

    public void LoadHomeAfter()
    {
        levelShifter.LoadScene("Home");
    }

}
