/*
 * Drives the results screen shown between mini games. It shows MainManger's running score and lays
 * out the life slots (Ajma objects and TmraAnim animators) to match MainManger.Lifes. When a loss
 * leaves zero lives, it counts that loss in the saved AdsCount to choose between an interstitial
 * and an immediate game over panel. There are two layouts: the normal three-slot one, and a
 * shifted one with the extra Reworded slot used when MainManger.With4Lifes is set. GameOver,
 * ShowAd and RestartWith4Lifes share AdsCount, which decides whether the rewarded-video button
 * appears.
 */
using UnityEngine;

using UnityEngine.UI;
using Fabric;
public class ScoreManger : MonoBehaviour {
    public Text Score;
    public Text BestScore;
    public Image TwterLogo;
    public Animator[] TmraAnim;
    public GameObject[] Ajma;
    MainManger MainManger;
    public GameObject GameOverPanel;
   public RectTransform ScoreTxt;
   public RectTransform ShareButton;
    public RectTransform HomeButton;
	AdsManger AdsManger;

    /// <summary>
    /// Extra
    /// </summary>
    public bool EnableReworded = false;
    public GameObject RewordedButton;
    public Animator RewordedTmraAnim;
    public GameObject RewordedAjma;


    private void Awake()
    {
		AdsManger = FindObjectOfType<AdsManger>();
		// Restores normal time so the Invoke timers in Start and the Animator triggers on this
		// screen run at normal speed.
		Time.timeScale = 1;
        MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
        Score.text =  MainManger.TotalScore.ToString();
       int MusicLevel =  SaveLoad.GetInt("MusicLevel");
        if (MusicLevel > 0)
        {
            EventManager.Instance.PostEvent("UnMuteMusic");
        }
    }
    // Use this for initialization
    void Start()
    {
        // Three-slot layout. Both loops index Ajma and TmraAnim at 0 to 2, so each array needs at
        // least three entries.
        if (!MainManger.With4Lifes)
        {
            if (MainManger.LoseAnim == true)
            {
                // After a loss, Lifes has already been lowered, so index Lifes is the slot just
                // lost. For example, going from 3 to 2 plays E on TmraAnim[2].
                TmraAnim[MainManger.Lifes].SetTrigger("E");
                MainManger.LoseAnim = false;
                // The strict < leaves the just-lost slot showing its E animation while the slots
                // above it swap to their Ajma object. With Lifes 1, only slot 2 is swapped here.
                for (int a = 2; a >= 0; a--)
                {
                    if (MainManger.Lifes < a)
                        {
                        Ajma[a].SetActive(true);
                        TmraAnim[a].gameObject.SetActive(false);
                    }
                   
                }
                if (MainManger.Lifes == 0)
                {
                    // AdsCount is saved and grows by one each time a run ends on this screen.
                    // Reaching 2 asks for an interstitial.
                    SaveLoad.SetInt("AdsCount", (SaveLoad.GetInt("AdsCount") + 1));
                    if (SaveLoad.GetInt("AdsCount") >= 2)
                    {
                        print("ShowAd Soon");
                        ShowAd();
                        // GameOver is invoked by name, so renaming it breaks this call. The panel
                        // opens 0.3 s after the ad request.
                        Invoke("GameOver", 0.3f);
                    }
                    else
                        GameOver();


                }
           
            }
            else
            {
                // No life was lost this round, so <= also swaps the slot at index Lifes. For
                // example, Lifes 3 swaps none and Lifes 1 swaps slots 1 and 2.
                for (int a = 2; a >= 0; a--)
                {
                    if (MainManger.Lifes <= a)
                    {
                        Ajma[a].SetActive(true);
                       TmraAnim[a].gameObject.SetActive(false);
                    }
                }
            }
		}

		///
		/// For Extra
		///

		else
		{
			for (int b = 0; b < Ajma.Length; b++)
			{
				// Four-slot layout: every array slot moves 1.4 units right and the Reworded slot
				// is shown as an animator. Slot indexes here are Lifes - 1.
				Ajma[b].transform.position = Ajma[b].transform.position + new Vector3(1.4f, 0);
				TmraAnim[b].gameObject.transform.position = TmraAnim[b].gameObject.transform.position + new Vector3(1.4f, 0);
			}
			RewordedTmraAnim.gameObject.SetActive(true);
			RewordedAjma.SetActive(false);


			if (MainManger.LoseAnim == true)
			{
				if (MainManger.Lifes > 0)
				{
					// With four lives the array slots hold lives 1 to 3, so Lifes 2 after a loss
					// plays E on TmraAnim[1]. At Lifes 0 the lost life is the Reworded slot.
					TmraAnim[MainManger.Lifes - 1].SetTrigger("E");
					MainManger.LoseAnim = false;

				}
				else if (MainManger.Lifes == 0)
				{
					RewordedTmraAnim.SetTrigger("E");
					MainManger.LoseAnim = false;

				}

				// Lifes 0 makes -1 < a true for every a, so all three array slots swap.
				for (int a = 2; a >= 0; a--)
				{
					if (MainManger.Lifes - 1 < a)
					{
						Ajma[a].SetActive(true);
						TmraAnim[a].gameObject.SetActive(false);
					}

				}

				if (MainManger.Lifes == 0)
				{
					SaveLoad.SetInt("AdsCount", (SaveLoad.GetInt("AdsCount") + 1));
					if (SaveLoad.GetInt("AdsCount") >= 2)
					{
						print("ShowAd Soon");
						ShowAd();
						Invoke("GameOver", 0.2f);
                        // The banner follows 0.2 s after the panel. Both are Invoke timers that
                        // RestartWith4Lifes cancels.
                        Invoke("ShowBanner", 0.4f);
					}
					else
                    {
                        ShowBanner();
						GameOver();

					}

				}

			}
			else
			{
				// Lifes 4 swaps none; Lifes 1 swaps all three array slots.
				for (int a = 2; a >= 0; a--)
				{
					if (MainManger.Lifes - 1 <= a)
					{
						Ajma[a].SetActive(true);
						TmraAnim[a].gameObject.SetActive(false);
					}

				}
			}
		}
	}

    void ShowBanner()
    {
		if (SaveLoad.GetInt("No_Ads") != 1)
		{
			AdsManger.showBanner();
		}
    }

    public void ShowAd()
    {
		if (SaveLoad.GetInt("No_Ads") == 1)
		{
			return;

		}

		// AdsCount is cleared only when an interstitial is actually shown. An uncached ad leaves
		// the count at 2 or more, so the next run that ends tries again.
		if (AdsManger.isIntCached)
		{
			SaveLoad.SetInt("AdsCount", 0);
			AdsManger.showInterstitial();
		}
    }

    private void GameOver()
    {
        ScoreTxt.anchoredPosition = new Vector2(0, 6.5f);
        GameOverPanel.SetActive(true);
        // Clearing With4Lifes makes the next Start here use the three-slot layout unless
        // RestartWith4Lifes sets it again.
        MainManger.With4Lifes = false;
		if (SaveLoad.GetInt("Ar") == 1)
		{
			// When Ar is 1, BestScore and TwterLogo are mirrored by negating their local X.
			BestScore.rectTransform.localPosition = new Vector3(-BestScore.rectTransform.localPosition.x, BestScore.rectTransform.localPosition.y, BestScore.rectTransform.localPosition.z);
			TwterLogo.rectTransform.localPosition = new Vector3(-TwterLogo.rectTransform.localPosition.x, TwterLogo.rectTransform.localPosition.y, TwterLogo.rectTransform.localPosition.z);
		}
		BestScore.text = SaveLoad.GetInt("BestScore").ToString();
		// A count of exactly 1 means this loss was counted without reaching the interstitial
		// threshold. After a shown interstitial the count is 0, and after a failed one it is 2 or
		// more, so the button stays hidden in both cases. The trigger goes to the first Animator
		// found under the panel.
		if (SaveLoad.GetInt("AdsCount") == 1 && AdsManger.isVideoCached)
		{
			RewordedButton.SetActive(true);
			GameOverPanel.GetComponentInChildren<Animator>().SetTrigger("Reworded");
            AnalyticsService.LogEvent("Show Reworded Video Button");
		}
    }

    void LoadAd()
    {

    }

    public void FastLoad()
    {
        // Resets the run to three lives at level 1 with no game marked played, then returns home
        // through MainManger.ToHome.
        MainManger.NumOfGames = 0;
        MainManger.TotalScore=0;
        MainManger.Lifes = 3;
        MainManger.Level = 1;
        for (int a = 0; a < MainManger.Played.Length; a++)
        {
            MainManger.Played[a] = false;

        }
        MainManger.ToHome();
    }

 

    public void ShareScore()
    {
        string message = string.Empty;
		// The shared text uses the saved best score, not this run's score. It is in Arabic when Ar
		// is 1 and in English otherwise.
		if (SaveLoad.GetInt("Ar") == 1)
		{
			message = "حصلت على " + SaveLoad.GetInt("BestScore") + " في #تحديات_رمضان\n #Ramadan \n #رمضان  ";

		}
		else
		{
			message = "I've Scored " + SaveLoad.GetInt("BestScore") + " in #RamadanChallenges \n #Ramadan \n #رمضان  ";
		}
        // Only a built Android player shares. In the editor and on other platforms the message is
        // built and nothing else happens.
        if (Application.isEditor != true && Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            // Builds a plain-text ACTION_SEND intent with the message as EXTRA_TEXT and starts it
            // from Unity's current activity, so the system offers its share targets.
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            //set the type of file
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);

            AnalyticsService.LogEvent("Share On Twitter2");

        }
    }

	public void ShowReworded()
	{
		// The restart runs on a 0.5 s timer, whatever showRewardedVideo reports.
		AdsManger.showRewardedVideo();
		Invoke("RestartWith4Lifes", 0.5f);
	}

	public void RestartWith4Lifes()
	{
		// CancelInvoke drops every pending Invoke on this component, such as a queued GameOver or
		// ShowBanner, so they cannot fire after the restart begins.
		CancelInvoke();
		SaveLoad.SetInt("AdsCount", 0);
		Time.timeScale = 1;
		MainManger.NumOfGames = 0;
		MainManger.TotalScore = 0;
		MainManger.Lifes = 4;
		MainManger.Level = 1;
		for (int a = 0; a < MainManger.Played.Length; a++)
		{
			MainManger.Played[a] = false;

		}
		// With4Lifes makes the next Start on the results screen take the four-slot layout.
		MainManger.With4Lifes = true;

        AnalyticsService.LogEvent("Play Reworded Video");
		MainManger.NextGame();
	}

}
