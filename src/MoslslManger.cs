/*
 * Runs a mini-game in which an anger bar keeps rising while mouse clicks push it down. The player
 * wins by surviving ReqTime seconds without the bar reaching 1. Awake sets speed and duration from
 * MainManger's level and starts a self-rescheduling TV flicker. Update advances the countdown and
 * the bar. GameOver settles the result once, adjusts score or lives and hands control back to
 * MainManger.
 */
using UnityEngine;
using UnityEngine.UI;
using Fabric;

public class MoslslManger : MonoBehaviour {
	public int Level;
	public bool PlayOver;
	float angerLevel;
	public float AngerSpeed;
	float start, end;
	public Image AngerMan, AngerFill;
	public GameObject TvLight2, LoseClip, WinClip;
	public SpriteRenderer TvLight;
	public Color Fade;
	float TvLightPower, TvSpeed;
	bool Win=true;
	float ReqTime=7, SpendTime;
	public RectTransform CountDown;
	MainManger MainManger;
	void Awake()
	{
		MainManger = GameObject.Find ("MainManger").GetComponent<MainManger> ();
		Level = MainManger.Level;
		// Rise per second: level 1 gives 0.21, so an unclicked bar fills in about 5 s (0.0525
		// during the 0.5 s ramp, then 0.9475 / 0.21 ≈ 4.5 s), well before the 7 s ReqTime.
		AngerSpeed = (Level * 0.18f)+0.03f;
		switch (Level) {
		case 1:
			ReqTime = 7;
			break;
		case 2:
			ReqTime = 6;
			break;
		case 3:
			ReqTime = 5;
			break;
		case 4:
			ReqTime = 4;
			break;
		case 5:
			ReqTime = 4.5f;
			break;
		default:
			ReqTime = 4;
			break;
		}
		Invoke ("GameOver", ReqTime);
		TvScreen ();
		start = Time.time;
	}

	void Start()
	{
		EventManager.Instance.PostEvent("Fx/Tv", EventAction.PlaySound);
	}

	/// <summary>
	/// Reached from the timer, the full countdown or an overflowing bar; PlayOver makes only the
	/// first call count. A win adds 100 plus 5–24 points; a loss costs a life.
	/// </summary>
	void GameOver()
	{
		if (!PlayOver) {
			PlayOver =true;
			if (Win) {
				MainManger.TotalScore += 100 + MainManger.ScoreRand ();
				MainManger.NextGameAfter (2.5f);
			} else {
				EventManager.Instance.PostEvent ("Fx/HeadBoom", EventAction.PlaySound);
				AngerFill.enabled = false;
				AngerMan.enabled = false;
				LoseClip.SetActive (true);
				MainManger.LoseAnim = true;
				MainManger.LoseInMiniGameName ();
				MainManger.Lifes--;
				MainManger.NextGameAfter (2.2f);
			}
		}
	}
	void Update()
	{
			if (!pauseManger.Paused) {
				if (!PlayOver) {
					SpendTime += Time.deltaTime;
					CountDown.localScale = new Vector3 (SpendTime / ReqTime, 1, 1);
				}
				if (!PlayOver) {
					float mozaf = 1;
					// Scales the rise linearly from 0 to full over the first half second.
					if (SpendTime < 0.5f) {
						mozaf = SpendTime / 0.5f;
					}
					angerLevel += mozaf * AngerSpeed * Time.deltaTime;

					if (Input.GetMouseButtonDown (0) && angerLevel > 0) {
						// Each click subtracts one frame's worth at 6.5 times the rise rate; at 60
						// fps on level 1 that is about 0.023.
						angerLevel -= AngerSpeed * 6.5f * Time.deltaTime;
						if (angerLevel < 0) {
							angerLevel = 0;
						}
					}
					if (angerLevel > 1 && Time.timeScale > 0) {
						end = Time.time;
						print ("time "+(end - start));
					}
					if (angerLevel < 1) {
						AngerFill.fillAmount = angerLevel;
					} else {
						Win = false;
						GameOver ();
					}
					if (CountDown.localScale.x >= 1) {
						GameOver ();
					}
				}
				else {
					// After a win the bar drains at four times the rise rate. Once it drops below
					// 0, the win clip starts once and the sound and TV are turned off 1 and 1.2 s
					// later.
					if (Win) {
					if (angerLevel >= 0) {
						angerLevel -= AngerSpeed * 4 * Time.deltaTime;
						AngerFill.fillAmount = angerLevel;
					} else {
						if (!WinClip.activeSelf) {
							AngerMan.enabled = false;
							WinClip.SetActive (true);
							Invoke ("CloseSound", 1);
							Invoke ("CloseTv", 1.2f);
						}
					}
					}

				}

		}
	}

	/// <summary>
	/// Reschedules itself every 0.05–0.2 s, giving the TV sprite a random tint between white and
	/// Fade.
	/// </summary>
	void TvScreen()
	{
		float FadeAmount = Random.Range (0f, 1f);
		TvLight.color = Color.Lerp (Color.white, Fade, FadeAmount);
		Invoke ("TvScreen", Random.Range (0.05f, 0.2f));
	}

	void CloseSound()
	{
		EventManager.Instance.PostEvent ("Fx/Tv", EventAction.StopSound);
		EventManager.Instance.PostEvent ("Fx/TvOff", EventAction.PlaySound);
	}

	void CloseTv()
	{
		// The activeSelf check lets the off trigger fire only once.
		if (TvLight2.activeSelf) {
			TvLight2.SetActive (false);
			TvLight.sortingOrder = -1;
			Animator anim = TvLight.gameObject.GetComponent<Animator> ();
			anim.SetTrigger ("off");
		}
	}

	void PhoneTouch()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch (i).phase == TouchPhase.Began) {
			}
		}
	}
}
