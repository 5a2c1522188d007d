/*
 * Runs a folding mini-game with a time limit set by level. Start shows one of three layout groups,
 * picks ReqTime from MainManger's level, then collects SmposkFolding from each active object
 * tagged "smposk". Update grows the countdown bar and ends the game when the bar fills, or on a
 * mouse release once every collected piece reports Finsh. GameOver acts once, either scores or
 * takes a life, and schedules WinAnimation. WinAnimation hides the play area and triggers the win
 * or the lose animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoldManger:MonoBehaviour
{
	SmposkFolding[] Smposks;
	public int Level;
	public GameObject Level1, Level2, Level3;
	public float ReqTime;
	float SpendTime;
	public bool PlayOver, Win;
	public RectTransform CountDown;
	MainManger MainManger;
	public Animator LoseAnimGrp;
	public GameObject AllTheGame;

	void Start ()
	{
		MainManger = GameObject.Find ("MainManger").GetComponent<MainManger> ();
		Level = MainManger.Level;
		if (Level == 1) {
			Level1.SetActive (true);
			Level2.SetActive (false);
			Level3.SetActive (false);
			ReqTime = 3.1f;
		} else if (Level == 2) {
			Level1.SetActive (false);
			Level2.SetActive (true);
			Level3.SetActive (false);
			ReqTime = 3.6f;
		} else if (Level == 3) {
			Level1.SetActive (false);
			Level2.SetActive (false);
			Level3.SetActive (true);
			ReqTime = 4.1f;
		} else if (Level == 4) {
			Level1.SetActive (false);
			Level2.SetActive (false);
			Level3.SetActive (true);
			ReqTime = 3.7f;
		} else {
			Level1.SetActive (false);
			Level2.SetActive (false);
			Level3.SetActive (true);
			ReqTime = 3.6f;
		}

		// This runs after the groups are toggled, so pieces in deactivated groups are not found.
		var _sm = GameObject.FindGameObjectsWithTag ("smposk");
		Smposks = new SmposkFolding[_sm.Length];
		for (int i = 0; i<_sm.Length; i++) {
			Smposks [i] = _sm [i].GetComponent<SmposkFolding> ();
		}
	}

	void Update ()
	{
		if (!pauseManger.Paused) {
			if (!PlayOver) {
				SpendTime += Time.deltaTime;
				CountDown.localScale = new Vector3 (SpendTime / ReqTime, 1, 1);
				if (CountDown.localScale.x >= 1) {
					GameOver ();
				}
			}
			// Completion is only checked on release, so finishing during a drag waits for the
			// button to come up.
			if (Input.GetKeyUp (KeyCode.Mouse0) && !PlayOver) {
				var _win = true;
				for (int i = 0; i<Smposks.Length; i++) {
					if (!Smposks [i].Finsh) {
						_win = false;
					}
				}
				if (_win) {
					GameOver ();
				}
			}
		}
	}

	public void GameOver ()
	{
		if (!PlayOver) {
			PlayOver = true;
			// If no pieces were found, _win stays true and the game counts as won.
			var _win = true;
			for (int i = 0; i<Smposks.Length; i++) {
				if (!Smposks [i].Finsh) {
					_win = false;
				}
			}
			if (_win) {
				Win = true;
				MainManger.TotalScore += 100 + MainManger.ScoreRand ();
				MainManger.NextGameAfter (2.7f);
				Invoke ("WinAnimation", 1f);
			} else {
				Win = false;
				MainManger.LoseAnim = true;
				MainManger.Lifes--;
				MainManger.LoseInMiniGameName ();
				MainManger.NextGameAfter (2.7f);
				// WinAnimation also plays the loss, 0.2 s sooner than a win.
				Invoke ("WinAnimation", 0.8f);
			}
		}
	}

	void WinAnimation ()
	{
		AllTheGame.SetActive (false);
		LoseAnimGrp.gameObject.SetActive (true);
		if (Win) {
			LoseAnimGrp.SetTrigger ("FoldWin");
			Fabric.EventManager.Instance.PostEvent ("Fx/VemtoMmm", Fabric.EventAction.PlaySound);
		} else {
			LoseAnimGrp.SetTrigger ("FoldLose");
			
		}
	}
}
