/*
 * Runs a day-or-night tapping round over the objects tagged Lqma. Start reads the level, layers
 * and animates the tagged objects, picks day or night at even odds and sets the time limit. Update
 * then handles clicks and the CountDown bar until GameOver settles the round once through
 * PlayOver. At night each click destroys one random tagged object, and removing the last one wins.
 * By day a click in the lower part of the screen loses, and running out of time wins by day but
 * loses at night.
 */
using UnityEngine;
using Fabric;

public class LqmaManger : MonoBehaviour {

    public int Level;
    public bool Day;
    public GameObject DayWindow;
    public GameObject NightWindow;
    GameObject[] Lqmas;

    private bool Finished;
    /// <summary>
    /// Both start at 0, so the y range measured in Start always includes 0.
    /// </summary>
    private float Max = 0;
    private float Min = 0;
    private float LayerDis;
    public bool PlayOver;
    public float ReqTime;
    private float SpendTime;
    private bool Win;
    public RectTransform CountDown;
    private MainManger MainManger;
    public GameObject LoseSlap;
    public Animator WinAnimGrp;
    public GameObject AllTheGame;
    public GameObject Athan;
    public GameObject AthanOld;

    // Use this for initialization
    void Start () {
        MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
        Level = MainManger.Level;
        Lqmas = GameObject.FindGameObjectsWithTag("Lqma");
        for (int i = 0; i < Lqmas.Length; i++)
        {
            if (Lqmas[i].transform.position.y > Max)
            {
                Max = Lqmas[i].transform.position.y;
            }
            else if (Lqmas[i].transform.position.y < Min)
            {
                Min = Lqmas[i].transform.position.y;
            }
        }
        // Ten equal bands of the y range, e.g. Max 4 and Min -6 give bands 1 unit tall.
        LayerDis = (Max - Min) / 10;
        for (int i = 0; i < Lqmas.Length; i++)
        {
            Animator TheAnim = Lqmas[i].GetComponentInChildren<Animator>();
            TheAnim.speed = Random.Range(.4f, 1.4f);
            // The loop does not break, so the last passing band sets the order. With Max 4 and
            // LayerDis 1, y = -1.5 passes for j from 0 to 5 and gets order 5, so lower objects
            // draw in front; an object at Max is never reassigned.
            for (int j = 0; j < 10; j++)
            {
                
                if (Lqmas[i].transform.position.y < Max - (LayerDis * j))
                {
                    Renderer TheRenderer = Lqmas[i].GetComponentInChildren<Renderer>();
                    TheRenderer.sortingOrder = j;
                }
            }
        }

        // The int range excludes 3, so Rand is 1 or 2 and day or night is an even choice.
        int Rand = Random.Range(1, 3);
        if (Rand == 1)
        {
            Day = true;
        }
        else
        {
            Day = false;
        }
        
        // Win starts equal to Day: a day round is won by waiting out the timer, and a night round
        // counts as lost until every object is removed.
        Win = Day;

        switch (Level)
        {
            case 1:
                ReqTime = 6f;
                break;
            case 2:
                ReqTime = 5.2f;
                break;
            case 3:
                ReqTime = 5f;
                break;
            case 4:
                ReqTime = 4.5f;
                break;
            case 5:
                ReqTime = 4.2f;
                break;
            default:
                ReqTime = 4.1f;
                break;
        }


        DayWindow.SetActive(Day);
        NightWindow.SetActive(!Day);


    }

    private void GameOver()
    {
        if (!PlayOver)
        {

            PlayOver = true;
            if (Win)
            {
                MainManger.TotalScore += (100 + MainManger.ScoreRand());
                // Only a night win plays the win animation 0.3 s later and waits 2 s before the
                // next game; a day win moves on after 0.5 s.
                if (!Day)
                {
                    MainManger.NextGameAfter(2f);
                    Invoke("WinAnimation", .3f);
                }
                else
                {
                    MainManger.NextGameAfter(.5f);
                }
            }
            else
            {
                MainManger.LoseAnim = true;
                MainManger.LoseInMiniGameName();
                MainManger.Lifes--;
                LoseSlap.SetActive(true);
                EventManager.Instance.PostEvent("Fx/Slap");
                // A night loss swaps AthanOld for Athan, posts a StopSound on MuteMusic and asks
                // MainManger to invoke UnMuteAfterAzan at 2.2 s, later than the 1.8 s next-game
                // delay.
                if (!Day)
                {
                    AthanOld.SetActive(false);
                    Athan.SetActive(true);
                    EventManager.Instance.PostEvent("MuteMusic", EventAction.StopSound);
                    MainManger.RemoteInvoke("UnMuteAfterAzan", 2.2f);
                    EventManager.Instance.PostEvent("Fx/Azan");
                    MainManger.NextGameAfter(1.8f);
                }
                else
                {
                    MainManger.NextGameAfter(1f);
                }
            }
        }
    }

    void WinAnimation()
    {
        AllTheGame.SetActive(true);
        WinAnimGrp.gameObject.SetActive(true);
        WinAnimGrp.SetTrigger("LqmaWin");
    }

    // Update is called once per frame
    void Update () {
        if (!pauseManger.Paused)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0) && !Day && PlayOver == false)  // Night time
            {

                if (!Finished)
                {
                    EventManager.Instance.PostEvent("Fx/Pit");
                    // Re-queried on each click so that objects destroyed on earlier clicks are not
                    // picked again.
                    Lqmas = GameObject.FindGameObjectsWithTag("Lqma");
                    int Rand = Random.Range(0, Lqmas.Length);
                    Destroy(Lqmas[Rand]);
                    // Length still counts the object just destroyed, so 1 means the last one was
                    // removed and the round is won.
                    if (Lqmas.Length == 1)
                    {
                        Finished = true;
                        Win = true;
                        GameOver();
                    }

                }
            }
            else if (Input.GetKeyDown(KeyCode.Mouse0) && Day && PlayOver == false)  // Day time
            {
                // Mouse height as a fraction of the screen, with 0 at the bottom; clicks at or
                // below 0.78 lose and clicks above it are ignored.
                float yMouse = Input.mousePosition.y / Screen.height;

                if (yMouse <= .78f)
                {
                    Win = false;
                    GameOver();
                }
            }

            if (!PlayOver)
            {
                SpendTime += Time.deltaTime;
                CountDown.localScale = new Vector3(SpendTime / ReqTime, 1, 1);
                // A full bar ends the round with whatever Win holds: a win by day, and a loss at
                // night unless everything was cleared.
                if (CountDown.localScale.x >= 1)
                {
                    GameOver();
                }
            }
        }


    }
}
