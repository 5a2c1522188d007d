/*
 * Toggles the pause through the static Paused flag that other scripts read, freezing time and
 * muting effects. It also resets the session state when returning to the home scene.
 */
using UnityEngine;

public class pauseManger : MonoBehaviour
{
    public static bool Paused = false;

    MainManger MainManger;
    void Awake()
    {
        MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
        // Restores normal time when the scene loads, since an earlier pause may have left it
        // frozen.
        Time.timeScale = 1;
    }

    // Update is called once per frame
	void Update ()
	{
	    if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
            
        }
	}

    public void Pause()
    {
        if (!Paused)
        {
            Fabric.EventManager.Instance.PostEvent("MuteFx", Fabric.EventAction.StopSound);
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
            if (SaveLoad.GetInt("FxLevel") != 0)
            {
                Fabric.EventManager.Instance.PostEvent("UnMuteFx", Fabric.EventAction.PlaySound);
            }
        }
        // The first child is the pause panel; it is shown exactly when pausing because Paused
        // flips afterward.
        GameObject PausePanel = transform.GetChild(0).gameObject;
        PausePanel.SetActive(!Paused);
        Paused = !Paused;
    }

    public void ToHome()
    {
        MainManger.With4Lifes = false;
        Paused = false;
        Time.timeScale = 1;
        MainManger.TotalScore = 0;
        MainManger.Lifes = 3;
        MainManger.Level = 1;
        MainManger.NumOfGames = 0;
        for(var i = 0; i < MainManger.Played.Length; i++)
        {
            MainManger.Played[i] = false;
        }
        levelShifter.LoadScene("Home");

    }

    void OnApplicationPause(bool pauseStatus)
    {
        

        if (pauseStatus)
        {
            // Backgrounding the app only pauses; it never unpauses.
            if (!pauseManger.Paused)
            {
                Pause();
            }

        }

    }
}
