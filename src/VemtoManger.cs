/*
 * Runs a timing mini-game in which holding the pointer fills a cup and releasing inside a window
 * around FillTime wins. Start reads the level from MainManger, picks the fill time and countdown
 * length, and places the MinPos and MaxPos markers to match the window. Update advances the
 * countdown, grows the fill with hold time and pushes the ice. It ends the round on timeout, on an
 * early or good release, or on overflow. GameOver reports to MainManger once, guarded by PlayOver,
 * and WinAnimation shows the result two seconds later; nothing advances while pauseManger.Paused
 * is set.
 */
using Fabric;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

public class VemtoManger : MonoBehaviour
{
    private float StartTime;
    private float EndTime ;
    private float MinTime; 
    private float FillTime = 2f;
    public int Level;
    private bool PlayOver; 
    public Transform StartPos;
    public Transform ReqPos;
    public Transform MinPos;
    public Transform MaxPos;
    public Transform Vemto;

    public float WinRange;

    public Rigidbody2D Ice1;
    public Rigidbody2D Ice2;

    public GameObject AseerButtom;
    public GameObject Over1;
    public GameObject Over2;
    public GameObject Over3;

    private Vector3 Over2Velocity =Vector3.zero;
    private Vector3 Over3Velocity =Vector3.zero;

    public Animator QzazaAnim;

    private  float ReqTime;
    private float SpendTime;

    private bool Win ;
    private bool StartSp;

    public RectTransform CountDown;
    MainManger MainManger;
    public Animator LoseAnimGrp;
    public GameObject AllTheGame;

    // Use this for initialization
    void Start ()
    {
       

        MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
        Level = MainManger.Level;

        switch (Level)
        {
                
          // Higher levels shorten both times; any level other than 1 to 5 uses the default.
          case 1: FillTime = 1.5f; ReqTime = 5;
                break;
          case 2: FillTime = 1f; ReqTime = 3.5f;
                break;
          case 3: FillTime = 0.8f; ReqTime = 2.5f;
                break;
               case 4: FillTime = 0.65f; ReqTime = 2.3f;
                  break;
               case 5: FillTime = 0.5f; ReqTime = 2.0f;
                  break;
            default: FillTime = 0.4f; ReqTime = 1.1f;
                break;
        }
       
        // Early bound of the win window; with FillTime 1 and WinRange 0.2 a release is accepted
        // from 0.8 s to 1.2 s of holding.
        MinTime = FillTime - (FillTime * WinRange);

        // Fill height grows linearly with time, so the markers sit WinRange times the
        // start-to-target distance on either side of ReqPos: a distance of 4 with WinRange 0.2
        // gives a shift of 0.8.
        float PosShift = ((ReqPos.position.y - StartPos.position.y)*(FillTime -MinTime))/FillTime;
        MinPos.position = ReqPos.position - new Vector3(0, PosShift, 0);
        MaxPos.position = ReqPos.position + new Vector3(0, PosShift, 0);
    }
	
	// Update is called once per frame
	void Update ()
	{
	    if (!pauseManger.Paused)
	    {
	        if (!PlayOver)
	        {
                SpendTime += Time.deltaTime;
                // The bar's x scale is the elapsed share of ReqTime, e.g. 1.75 s of 3.5 s gives
                // 0.5; reaching 1 loses.
                CountDown.localScale = new Vector3(SpendTime/ReqTime, 1, 1);

	            if (CountDown.localScale.x >= 1)
	            {
	                print("GameOver1");
	                GameOver(false);
	            }

	            if (Input.GetKeyDown(KeyCode.Mouse0))
	            {
	                var yMouse = Input.mousePosition.y / Screen.height;
	                // Presses above 78% of the screen height are ignored.
	                if (yMouse <= 0.78f)
	                {
	                    print("StartUp");
	                    StartSp = true;
	                    StartTime = Time.time;
	                    AseerButtom.SetActive(true);
	                    EventManager.Instance.PostEvent("Fx/Sb", EventAction.PlaySound);
	                }
	            }

                else if (Input.GetKey(KeyCode.Mouse0) && !PlayOver)
                {

                    var yMouse = Input.mousePosition.y / Screen.height;

                    if (yMouse <= 0.78f  && !StartSp)
                    {
                        StartSp = true;
                        StartTime = Time.time;
                        AseerButtom.SetActive(true);
                        EventManager.Instance.PostEvent("Fx/Sb", EventAction.PlaySound);
                    }
                    if (StartSp)
                    {
                        QzazaAnim.SetBool("Sp", true);
                        // Holding past FillTime plus the window overflows the cup: the round is
                        // lost and the overflow objects appear.
                        if (Time.time - StartTime > FillTime + (FillTime * WinRange))
                        {
                            GameOver(false);
                            OverTheCup();
                            QzazaAnim.SetBool("Sp", false);
                            PlayOver = true;
                        }

                        Vemto.localScale = new Vector3(1, (Time.time - StartTime ) / FillTime, 0);
                        // The ice gets a sideways impulse every held frame, larger as the cup
                        // fills; the fill scale is 1 exactly at FillTime.
                        Ice1.AddForce(new Vector2(Random.Range(1f, 3f) * Vemto.localScale.y, 0), ForceMode2D.Impulse);
                    }
                }
                else if (Input.GetKeyUp(KeyCode.Mouse0) && !PlayOver && StartSp)
                {
                    QzazaAnim.SetBool("Sp",false);
                    EndTime = Time.time;
                    EventManager.Instance.PostEvent("Fx/Sb", EventAction.StopSound);
                    // Releasing before the early bound loses, and any later release wins; the late
                    // bound is enforced while holding.
                    if (EndTime - StartTime < (FillTime - FillTime * WinRange))
                    {
                        GameOver(false);
                    }
                    else
                    {
                        GameOver(true);
                    }

                    PlayOver = true;
                }
            }
	        else
	        {
                // Runs every frame after the round ends; GameOver returns at once here because
                // PlayOver is already set, so only the sound, animation and overflow effects act.
                EventManager.Instance.PostEvent("Fx/Sb", EventAction.StopSound);
                QzazaAnim.SetBool("Sp", false);
                EndTime = Time.time;
                if (EndTime - StartTime < (FillTime - FillTime * WinRange))
                {
                    GameOver(false);

                }
                else
                {
                    GameOver(true);
                }

                // Overflow effect: Over2 eases toward a taller scale until its y reaches 1.08, and
                // Over3 appears and eases wider once Over2's y passes 0.7.
                if (Over2.activeSelf)
                {
                    if (Over2.transform.localScale.y < 1.08f)
                    {
                        Over2.transform.localScale = Vector3.SmoothDamp(Over2.transform.localScale, new Vector3(1.06f, 1.1f, 1f), ref Over2Velocity, 0.4f);
                    }
                }
	            if (Over2.transform.localScale.y > 0.7f)
	            {
	                Over3.SetActive(true);
	                if (Over3.transform.localScale.x < 1.15f)
	                {
	                    Over3.transform.localScale = Vector3.SmoothDamp(Over3.transform.localScale,new Vector3(1.24f, 0.72f, 1f), ref Over3Velocity, 0.5f);
	                }
	            }
	        }
	    }
	}

    /// <summary>
    /// A win adds 100 plus ScoreRand() to the total; a loss flags the lose animation and costs a
    /// life. Both schedule the next game after 3.7 s and WinAnimation after 2 s.
    /// </summary>
    void GameOver(bool win)
    { 
        if (!PlayOver)
        {
            PlayOver = true;
            if (win)
            {
                Win = win;
                
                MainManger.TotalScore += 100 + MainManger.ScoreRand();
                MainManger.NextGameAfter(3.7f);
            }
            else
            {
                MainManger.LoseAnim = true;
                MainManger.Lifes--;
                MainManger.LoseInMiniGameName();
                MainManger.NextGameAfter(3.7f);
            }

            Invoke("WinAnimation", 2);
        }
    }

    /// <summary>
    /// A win plays the win sound and trigger, a loss without overflow plays VemtoLose2, and an
    /// overflow loss sets no trigger here.
    /// </summary>
    void WinAnimation()
    {
        AllTheGame.SetActive(false);
        LoseAnimGrp.gameObject.SetActive(true);
        if (Win)
        {
            EventManager.Instance.PostEvent("Fx/VemtoMmm", EventAction.PlaySound);
            LoseAnimGrp.SetTrigger("VemtoWin");
        }
        else if (!Over2.activeSelf)
        {
            LoseAnimGrp.SetTrigger("VemtoLose2");
        }
    }

    void OverTheCup()
    {
        Over1.SetActive(true);
        Over2.SetActive(true);
    }
}
