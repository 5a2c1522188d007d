/*
 * Sets up and times one round of a pick-one mini game. Awake randomly picks the Lhma or Jbn
 * variant and shows its text, sets ReqTime from MainManger.Level, marks one random smposk-tagged
 * object as RighChouse and tilts each object randomly. Update fills the CountDown bar, and
 * GameOver settles the round from Win as it stands at that moment, updating MainManger's score or
 * lives.
 */
using UnityEngine;
using UnityEngine.UI;
public class SmposkManger : MonoBehaviour
{
	public bool LhmaGame;
	public GameObject JbnTxt;
	public GameObject LhmaTxt;

	public int Level;
	public GameObject[] smposks;
	public bool PlayOver =false;
	public float ReqTime;
	private float SpendTime;
	public bool Win = false;
	public RectTransform CountDown;
	MainManger MainManger;
	public Animator SmposkLose;
	public GameObject SmposkWin;
	public GameObject AllGame;

	public SpriteRenderer WinSmposk;
	public SpriteRenderer LoseSmposk;

	public Sprite JbnSprite;




	private void Awake()
	{
		MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
		Level = MainManger.Level;

		// The integer Random.Range excludes its upper bound, so this is 0 or 1: an even chance for
		// each variant.
		int LhmaRand = Random.Range(0, 2);
		if (LhmaRand == 1)
		{
			LhmaGame = true;
		}
		else
		{
			LhmaGame = false;
		}

		JbnTxt.SetActive(!LhmaGame);
		LhmaTxt.SetActive(LhmaGame);

		// Less time at higher levels. Level 5 and anything outside 1 to 5 get 2 s.
		switch (Level)
		{
			case 1:
				ReqTime = 3.8f;
				break;
			case 2:
				ReqTime = 3.4f;
				break;
			case 3:
				ReqTime = 2.9f;
				break;
			case 4:
				ReqTime = 2.4f;
				break;
			case 5:
				ReqTime = 2f;
				break;
			default:
				ReqTime = 2f;
				break;


		}


		smposks = GameObject.FindGameObjectsWithTag("smposk");
		// If no tagged objects exist, the loop below does not run.
		int ran = Random.Range(0, smposks.Length);


		for (int a = 0; a < ( smposks.Length); a++)
		{
			if(ran == a)
			{
				
				smposk SP = smposks[a].GetComponent<smposk>();
				SP.RighChouse = true;
			}
			// The float overload gives any tilt from -10 to 10 degrees.
			smposks[a].transform.eulerAngles = new Vector3(0, 0, Random.Range(-10, 10f));
		}


	}
	void Update()
	{
		if (!pauseManger.Paused && !PlayOver)
		{
			SpendTime += Time.deltaTime;
			// The bar's X scale is elapsed time over ReqTime. With ReqTime 3.8, it is 0.5 after
			// 1.9 s and ends the round at 1.0.
			CountDown.localScale = new Vector3(SpendTime / ReqTime, 1f, 1f);
			if (CountDown.localScale.x >= 1f)
			{
				GameOver();
			}

		}

	}

	public void GameOver()
	{
		// PlayOver makes only the first call count, whether it comes from the timer or from
		// another caller.
		if (!PlayOver)
		{
			PlayOver = true;
			if (Win)
			{
				if (!LhmaGame)
				{
					WinSmposk.sprite = JbnSprite;
				}

				MainManger.TotalScore += 100 + MainManger.ScoreRand();
				MainManger.NextGameAfter(2.5f);
				// WinClip is invoked by name 0.6 s later, swapping the game view for SmposkWin.
				Invoke("WinClip", 0.6f);
			}
			else
			{
				if (LhmaGame)
				{
					LoseSmposk.sprite = JbnSprite;
				}
				AllGame.SetActive(false);
				SmposkLose.gameObject.transform.parent.gameObject.SetActive(true);
				SmposkLose.SetTrigger("SmposkLose");
				// LoseAnim tells the results screen to animate the life just lost.
				MainManger.LoseAnim = true;
				MainManger.LoseInMiniGameName();
				MainManger.Lifes--;
				MainManger.NextGameAfter(1.7f);
			}

		}
	}

	void WinClip()
	{
		AllGame.SetActive(false);
		SmposkWin.SetActive(true);
	}
}
