/*
 * Runs a balancing mini game. The object's Z rotation drifts further in whichever direction it
 * already leans, and the device's sideways acceleration pushes against it. FixedUpdate turns the
 * angle into Speed and flips the sprite to face the lean. Update adds drift and tilt, moves the
 * shadow, and ends the round as a loss once the angle passes about 63 degrees either side.
 * GameOver is also scheduled at ReqTime, so lasting that long is a win, after which Update eases
 * the object upright.
 */
using UnityEngine;
using Fabric;
public class TwazonManger : MonoBehaviour {
    public int Level;
    public float Speed = 0;
    bool PlayOver;
    public float ReqTime;

    Animator Anim;
    public RectTransform CountDown;

    public GameObject Shadow;

    MainManger MainManger;

    float SpendTime = 0;

    bool WinPos = false;
    bool Win = true;


    Vector3 Velocity = Vector3.zero;
    Vector3 ShadowVelocity = Vector3.zero;

    // Use this for initialization
    void Start () {
        MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
        Level = MainManger.Level;
        Anim = gameObject.GetComponentInChildren<Animator>();
        // ReqTime comes from the inspector, not from Level. GameOver is invoked by name and has no
        // effect if a fall has already ended the round.
        Invoke("GameOver", ReqTime);
    }

    void FixedUpdate()
    {
        if (!pauseManger.Paused && !PlayOver)
        {
            if (transform.eulerAngles.z > 180)
            {
                // Euler Z is 0 to 360, so angles above 180 become negative: Z 315 gives -1 and Z
                // 30 gives about 0.67. Speed is computed here at the physics step and read by
                // Update.
                Speed = (transform.eulerAngles.z - 360)/45;

            }
            else
            {
                Speed = transform.eulerAngles.z/45;

            }




            // X is flipped only when the facing disagrees with the lean, so it is not reassigned
            // every step. Z of exactly 180 leaves the facing unchanged.
            if (transform.eulerAngles.z > 180)
            {
                if (transform.localScale.x < 0)
                {
                    transform.localScale = new Vector3(1, 1, 1);

                }
               

            }
            else if (transform.eulerAngles.z < 180)
            {
				if (transform.localScale.x > 0)
				{
					transform.localScale = new Vector3(-1, 1, 1);
				}
               


            }
        }

	}

    // Update is called once per frame
    void Update()
    {
        if (!pauseManger.Paused)
        {
            if (!PlayOver)
            {
                SpendTime += Time.deltaTime;
                CountDown.localScale = new Vector3(SpendTime / ReqTime, 1f, 1f);
                // Loss bounds are more than 63.78 degrees one way, or below 296.89 (about 63.11
                // degrees) the other way.
                if (transform.eulerAngles.z > 63.78f && transform.eulerAngles.z < 180f)
                {
                    Win = false;
                    GameOver();
                    // The return skips this frame's rotation so the fallen pose set in GameOver
                    // stays.
                    return;
                }
                else if (transform.eulerAngles.z < 296.89f && transform.eulerAngles.z > 180f)
                {
                    Win = false;
                    GameOver();
                    return;
                }



                // Drift ramps in over the first 1.5 s, so at 0.75 s it is half strength. The tilt
                // term is not ramped.
                float multpl = 1f;
                if (SpendTime < 1.5f)
                {
                    multpl = (SpendTime / 1.5f);

                }
                // Drift and tilt gains rise with level, and any Level other than 1 to 3 uses the
                // largest pair. For example, at level 1 after the ramp, Z 45 (Speed 1) with
                // acceleration.x 0.5 changes Z by 1.6 - 0.9 = +0.7 degrees. These amounts are
                // applied per frame, not scaled by deltaTime.
                if (Level == 1) { 
                transform.eulerAngles = new Vector3(0, 0, multpl * (Speed * 1.6f) + transform.eulerAngles.z - (Input.acceleration.x*1.8f));
                }
                else if (Level == 2)
                {
                    transform.eulerAngles = new Vector3(0, 0, multpl * (Speed * 2f) + transform.eulerAngles.z - (Input.acceleration.x * 2.2f));
                }
                else if (Level == 3)
                {
                    transform.eulerAngles = new Vector3(0, 0, multpl * (Speed * 2.4f) + transform.eulerAngles.z - (Input.acceleration.x * 2.6f));
                }
                else 
                {
                    transform.eulerAngles = new Vector3(0, 0, multpl * (Speed * 2.7f) + transform.eulerAngles.z - (Input.acceleration.x * 2.9f));
                }



                // The shadow moves opposite the lean (X = -2 × Speed) and widens with it, never
                // below 5.3. For example, Speed 0.5 gives 3, which is raised to 5.3, and Speed 1
                // gives 6.
                Shadow.transform.position = new Vector3(Speed * -2, Shadow.transform.position.y, 0);
                Shadow.transform.localScale = new Vector3(Mathf.Abs(Speed * 6), Shadow.transform.localScale.y, 1);
                if (Shadow.transform.localScale.x < 5.3)
                {
                    Shadow.transform.localScale = new Vector3(5.3f, Shadow.transform.localScale.y, 1);
                }
            }
            else if(Win)
            {
                // After a win, the object eases back to within 2 degrees of upright. Leans on the
                // negative side aim at 359 rather than 0, so the damped Z value does not sweep
                // down through 180.
                if(transform.eulerAngles.z > 2 && transform.eulerAngles.z < 357 )
                {
                    if (transform.eulerAngles.z > 180)
                    {
                        transform.eulerAngles = Vector3.SmoothDamp(transform.eulerAngles, new Vector3(0, 0, 359), ref Velocity, 0.5f);
                        Shadow.transform.position = Vector3.SmoothDamp(Shadow.transform.position, new Vector3(0.32f, Shadow.transform.position.y,0), ref ShadowVelocity, 0.5f);

                    }
                    else
                    {
                        transform.eulerAngles = Vector3.SmoothDamp(transform.eulerAngles, Vector3.zero, ref Velocity, 0.5f);
                        Shadow.transform.position = Vector3.SmoothDamp(Shadow.transform.position, new Vector3(-0.32f, Shadow.transform.position.y,0), ref ShadowVelocity, 0.5f);

                    }

                }
                else
                {
                    // WinPos makes the Win parameter get set only once.
                    if (!WinPos)
                    {
                        Anim.SetBool("Win", true);

                        WinPos = true;
                        print("Done");
                    }
                    
                }
              
               

            }
        }

    }


    void GameOver()
    {
        if (!PlayOver)
        {
            PlayOver = true;
            if (Win)
                {
                MainManger.TotalScore += 100 + MainManger.ScoreRand();
                MainManger.NextGameAfter(2.2f);
                print("Win");
            }
            else
            {
                // LoseAnim tells the results screen to animate the life just lost.
                MainManger.LoseAnim = true;
              
                MainManger.Lifes--;
                MainManger.LoseInMiniGameName();
                MainManger.NextGameAfter(1.5f);
                EventManager.Instance.PostEvent("Fx/Die2");
                Anim.SetBool("Lose", true);
                Shadow.transform.localScale = new Vector3(10.3f, Shadow.transform.localScale.y, 1);
                // Lays the object down at 271 degrees with a 10.3-wide shadow. A fall past 180
                // keeps normal scale with the shadow at 4.38. Any other fall flips Y with the
                // shadow at -4.38.
                if (transform.eulerAngles.z > 180f)
                {
                    transform.localScale = new Vector3(1, 1, 1);
                    Shadow.transform.position = new Vector3(4.38f, Shadow.transform.position.y, 0);

                }
                else
                {
                    transform.localScale = new Vector3(1, -1, 1);
                    Shadow.transform.position = new Vector3(-4.38f, Shadow.transform.position.y, 0);

                }
                transform.eulerAngles = new Vector3(0, 0, 271);

            }

        }
       
    }

}
