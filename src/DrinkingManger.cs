/*
 * Runs a timed mini-game in which the player taps to toggle drinking while a call sounds after a
 * random 3 to 6 seconds. Start reads the level from the MainManger object and schedules Athaning.
 * Athaning swaps the call visuals, mutes the music and schedules GameOver 0.22 + 0.5/Level seconds
 * later. Update toggles drinking on taps, adds up DrinkTime while drinking and grows the countdown
 * bar. GameOver acts once, guarded by PlayOver, and reports a win or a loss to MainManger.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrinkingManger:MonoBehaviour
{
	bool Drinking, AthanCalled;
	public float Level;
	public GameObject OldAthan, Athan;
	float AthanTime, DrinkTime;
	public Animator DrinkAnimator;
	public bool PlayOver;
	public float ReqTime;
	float SpendTime;
	bool Win;
	public RectTransform CountDown;
	MainManger MainManger;
	public GameObject Filler;
	public Image DrinkFill;
	Animator FillAnimator;
	bool SoundStopped;

	void Start ()
	{
		MainManger = GameObject.Find ("MainManger").GetComponent<MainManger> ();
		Level = MainManger.Level;
		FillAnimator = Filler.GetComponent<Animator> ();
		AthanTime = Random.Range (3.0f, 6.0f);
		// Example: with AthanTime 4 and Level 2 this adds 4 + 0.43 + 2 = 6.43 s to the inspector
		// value of ReqTime.
		ReqTime += AthanTime + (0.18f + 1f / Level * 0.5f) + 2;

		Invoke ("Athaning", AthanTime);
	}

	void Athaning ()
	{
		Athan.SetActive (true);
		OldAthan.SetActive (false);
		Fabric.EventManager.Instance.PostEvent ("MuteMusic", Fabric.EventAction.StopSound);
		MainManger.RemoteInvoke ("UnMuteAfterAzan", 2.2f);

		Fabric.EventManager.Instance.PostEvent ("Fx/Azan", Fabric.EventAction.PlaySound);

		AthanCalled = true;
		// Higher levels shorten the window: Level 1 gives 0.72 s and Level 4 gives 0.345 s.
		Invoke ("GameOver", 0.22f + 1f / Level * 0.5f);
	}

	void GameOver ()
	{
		if (AthanCalled && !PlayOver) {
			PlayOver = true;
			// Still drinking when the window closes is a loss.
			if (Drinking) {
				Fabric.EventManager.Instance.PostEvent ("Fx/Spit", Fabric.EventAction.PlaySound);
				FillAnimator.SetBool ("Lose", true);
				DrinkAnimator.SetBool ("Lose", true);
				MainManger.LoseAnim = true;

				MainManger.LoseInMiniGameName ();
				MainManger.Lifes--;
				MainManger.NextGameAfter (2);
				
			} else {
				// DrinkTime also counts drinking done before the call, so with AthanTime 5 at
				// least 3.45 s of drinking wins.
				if (DrinkTime / AthanTime >= 0.69f) {
					MainManger.TotalScore += 100 + MainManger.ScoreRand ();
					MainManger.NextGameAfter (1.8f);
				} else {
					FillAnimator.SetBool ("Lose2", true);
					DrinkAnimator.SetBool ("Lose2", true);
					MainManger.LoseAnim = true;
					MainManger.Lifes--;
					MainManger.LoseInMiniGameName ();
					MainManger.NextGameAfter (1.8f);
				}
			}
		}
	}

	void Update ()
	{
		if (!pauseManger.Paused) {
			if (Input.GetKeyDown (KeyCode.Mouse0) && !PlayOver) {

				var yMouse = Input.mousePosition.y / Screen.height;
				// Taps in the top 22% of the screen are ignored.
				if (yMouse <= 0.78f) {
	
					Drinking = !Drinking;
					FillAnimator.SetBool ("drink", Drinking);
					DrinkAnimator.SetBool ("drink", Drinking);
					if (!Drinking && !PlayOver) {
						// Before the call sounds, this does nothing, because GameOver requires
						// AthanCalled.
						GameOver ();
					}
				}
			}

			if (Drinking && !PlayOver) {

				// SoundStopped makes the play and stop events post once per change of state rather
				// than every frame.
				if (SoundStopped) {
					SoundStopped = false;
					Fabric.EventManager.Instance.PostEvent ("Fx/Drink2", Fabric.EventAction.PlaySound);
				}
				DrinkTime += Time.deltaTime;
				// The fill starts at 0.3, so it is full once DrinkTime reaches 70% of AthanTime.
				DrinkFill.fillAmount = 0.3f + DrinkTime / AthanTime;
				
			} else {
				if (!SoundStopped) {
					
					SoundStopped = true;
					Fabric.EventManager.Instance.PostEvent ("Fx/Drink2", Fabric.EventAction.StopSound);
				}
			}

			if (!PlayOver) {
				SpendTime += Time.deltaTime;
				// The bar only shows progress, and reaching full scale ends nothing here.
				CountDown.localScale = new Vector3 (SpendTime / ReqTime, 1, 1);
			} else {
				// After the game ends, the fill drains by a fixed step each frame.
				DrinkFill.fillAmount -= 0.05f;
			}
		}
	}
}
