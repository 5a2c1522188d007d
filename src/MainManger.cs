/*
 * Keeps the run's level, lives, score and mini-game history alive across scene loads as one
 * surviving instance, and picks and loads the next mini-game. Mini-game managers add to TotalScore
 * or take a life, then call NextGameAfter. That leads either to LoadScore when no lives are left,
 * or to NextGame. NextGame raises the level once enough games have been played at the current
 * level or no candidate remains. Otherwise it draws a random mini-game that is unplayed this level
 * and absent from Last3Game, shows the score scene, then loads that game after a delay.
 */
using UnityEngine;
using Fabric;

public class MainManger : MonoBehaviour {
	//Static
	public static MainManger instance;
	//Public
	public int Level;
	public int Lifes;
	public int TotalScore;
	public string[] MiniGames;
	/// <summary>
	/// Parallel to MiniGames by index: true once that game has been picked at the current level;
	/// NexLevel clears it.
	/// </summary>
	public bool[] Played;
	public int NumOfGames;
	string GameName;
	public bool LoseAnim;
	bool LevelupReady;
	/// <summary>
	/// Recently picked game names, oldest first; string.Empty marks a free slot, and a game named
	/// in any slot cannot be picked.
	/// </summary>
	public string[] Last3Game = {string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
	AdsManger AdsManger;
	public bool With4Lifes, HomeMusicOn;

	/// <summary>
	/// The first instance registers itself and survives scene loads; any later copy, as when a
	/// scene holding one is reloaded, destroys its own GameObject.
	/// </summary>
	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else {
			if (instance != this) {
				Destroy (gameObject);
			}
		}
		Played = new bool[MiniGames.Length];
	}


	public int ScoreRand()
	{
		return Random.Range(5,25);
	}

	public void SwitchMusic(bool Home)
	{
		if (Home) {
			HomeMusicOn = true;
			EventManager.Instance.PostEvent ("Music/Home", EventAction.PlaySound);
			EventManager.Instance.PostEvent ("Music/Play", EventAction.StopSound);
		}
		else {
			HomeMusicOn = false;
			EventManager.Instance.PostEvent ("Music/Home", EventAction.StopSound);
			EventManager.Instance.PostEvent ("Music/Play", EventAction.PlaySound);
		}
	}

	/// <summary>
	/// Lets other objects schedule any method of this component by name after t seconds.
	/// </summary>
	public void RemoteInvoke (string Method, float t)
	{
		Invoke (Method, t);
	}

	void UnMuteAfterAzan()
	{
		int Music = SaveLoad.GetInt ("MusicLevel");
		if (Music >= 1) {

			EventManager.Instance.PostEvent("UnMuteMusic", EventAction.PlaySound);
		}
	}

	public void NextGameAfter (float t)
	{
		if (Lifes > 0) {
			Invoke ("NextGame", t);
		} else {
			Invoke ("LoadScore", t);
		}
	}

	public void LoseInMiniGameName()
	{
		AnalyticsService.LogEvent ("Lose In "+GameName);
	}

	public void NextGame ()
	{
		AdsManger = FindObjectOfType<AdsManger> ();
		if (AdsManger) {
			AdsManger.hideBanner ();
		}
		// Newer players (best and current score both at most 500) get longer levels: 9, 7, then 5
		// games; otherwise 6, 5, then 3.
		if (SaveLoad.GetInt ("BestScore") <= 500 && TotalScore <= 500) {
			if (Level == 1 && NumOfGames >= 9) {
				NexLevel ();
				return;
			} else {
				if (Level == 2 && NumOfGames >= 7) {
					NexLevel ();
					return;
				} else {
					if (Level > 2 && NumOfGames >= 5) {
						NexLevel ();
						return;
					}
				}
			}
		} else {
			if (Level == 1 && NumOfGames >= 6) {
				NexLevel ();
				return;
			} else {
				if (Level == 2 && NumOfGames >= 5) {
					NexLevel ();
					return;
				} else {
					if (Level > 2 && NumOfGames >= 3) {
						NexLevel ();
						return;
					}
				}
			}
		}


		int ReadyNum = 0;
		for (int i = 0; i < MiniGames.Length; i++) {
			if (!Played [i]) {
				// Starts at the slot count and drops once per slot holding a different name, so it
				// reaches 0 only when the game is in no slot; e.g. five slots with no match give 5
				// → 0.
				int MatchNum = Last3Game.Length;
				for (int l = 0; l < Last3Game.Length; l++) {
					if (MiniGames [i] != Last3Game [l]) {
						MatchNum--;
					}
				}
				if (MatchNum == 0) {
					ReadyNum++;
				}
			}
		}
		print ("ReadyNum "+ReadyNum);
		if (ReadyNum > 0) {
			// Second pass repeats the same test to fill an exactly sized array of candidates.
			string[] Ready = new string[ReadyNum];
			int Num = 0;
			for (int i = 0; i < MiniGames.Length; i++) {
				if (!Played [i]) {
					int MatchNum = Last3Game.Length;
					for (int l = 0; l < Last3Game.Length; l++) {
						if (MiniGames [i] != Last3Game [l]) {
							MatchNum--;
						}
					}
					if (MatchNum == 0) {
						Ready [Num] = MiniGames [i];
						Num++;
					}
				}
			}


			int Pick = Random.Range (0, ReadyNum);

			for (int i = 0; i < MiniGames.Length; i++) {
				if (MiniGames [i] == Ready [Pick]) {
					Played [i] = true;
				}
			}

			NumOfGames++;

			GameName = Ready [Pick];
			print ("GameName = "+GameName);
			bool Listed = false;
			for (int l = 0; l < Last3Game.Length; l++) {
				if (Last3Game [l] == string.Empty && !Listed) {
					print ("Listed = true");
					Last3Game [l] = GameName;
					Listed = true;
				}
			}
			// History full: each entry moves one slot earlier, dropping the oldest, and the new
			// name goes last; [A,B,C,D,E] plus F gives [B,C,D,E,F].
			if (!Listed) {
				for (int l = 0; l < Last3Game.Length; l++) {
					if (l - 1 > -1) {
						Last3Game [l - 1] = Last3Game [l];
					}
				}
				Last3Game [Last3Game.Length - 1] = GameName;
				print ("Listed = Shifted");
			}
			// The score scene loads at once; on a level-up the level-up scene shows at 1.5 s and
			// the game at 3 s instead of 1.5 s.
			if (!LevelupReady) {
				Invoke ("LoadGame", 1.5f);
				levelShifter.LoadScene ("ScoreScene");
			} else {
				Invoke ("LevelUpScene", 1.5f);
				levelShifter.LoadScene ("ScoreScene");
				Invoke ("LoadGame", 3f);
				LevelupReady = false;
			}
		} else {
			// No candidate left: NexLevel clears Played and calls NextGame again, which then picks
			// with LevelupReady set.
			NexLevel ();
		}
	}

	public void LoadScore()
	{
		print ("Save Score");
		SaveProgress ();
		// CancelInvoke stops every pending Invoke on this component, so a queued NextGame or
		// LoadGame cannot fire after the run ends.
		CancelInvoke ();
		levelShifter.LoadScene ("ScoreScene");
	}

	public void LoadGame()
	{
		CancelInvoke ();
		levelShifter.LoadScene (GameName);
	}

	public void ToHome()
	{
		NumOfGames = 0;
		levelShifter.LoadScene ("Home");
	}

	public void SaveProgress()
	{
		if (SaveLoad.GetInt ("BestScore") < TotalScore) {
			SaveLoad.SetInt ("BestScore", TotalScore);
		}
		// Flags a new plate as ready once the run's score reaches the unlock threshold.
		if (UnlockSystem.ToUnlockNew <= TotalScore) {
			print ("New Plate!");
			SaveLoad.SetInt ("NewPlateReady", 1);
		}
	}

	public void NexLevel()
	{
		Level++;
		// Resetting NumOfGames to 0 keeps the re-entered NextGame below every threshold, so it
		// goes on to pick a game.
		NumOfGames = 0;
		for (int i = 0; i < Played.Length; i++) {
			Played [i] = false;
		}
		LevelupReady = true;
		NextGame ();
	}

	void LevelUpScene()
	{
		if (HomeMusicOn) {
			SwitchMusic (false);
		}
		levelShifter.LoadScene ("LevelUp");
	}

}
