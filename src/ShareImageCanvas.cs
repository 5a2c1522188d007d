/*
 * Shares a screenshot of the player's best score. ButtonShare hides the listed buttons and writes
 * the saved best score into the panel. It builds an Arabic or English caption from the saved "Ar"
 * flag, shows the panel and starts ShareScreenshot. The coroutine saves the finished frame as a
 * PNG in persistent storage and, on an Android device, hands it with the caption to a send intent.
 * It then restores the buttons and hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public class ShareImageCanvas : MonoBehaviour {
    /// <summary>
    /// True while the capture coroutine runs; ButtonShare checks it so a second press does not
    /// start an overlapping capture.
    /// </summary>
    private bool isProcessing;
    public GameObject[] Buttons;
    string message;
    public GameObject TheBest;
    public Text BestScore;
    public void ButtonShare()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
        }
        
        BestScore.text = SaveLoad.GetInt("BestScore").ToString();
        if (SaveLoad.GetInt("Ar") == 1)
        { message = "حصلت على " + SaveLoad.GetInt("BestScore") + " في #تحديات_رمضان\n #Ramadan \n #رمضان  "; 
        }
        else
        {
            message = "I've Scored " + SaveLoad.GetInt("BestScore") + " in #RamadanChallenges \n #Ramadan \n #رمضان  "; 
        }
        TheBest.SetActive(true);

        if (!isProcessing)
        StartCoroutine(ShareScreenshot());
    }

    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;
        // ReadPixels reads the current frame, so waiting for end of frame makes the image show the
        // buttons already hidden and the best-score panel drawn.
        yield return new WaitForEndOfFrame();
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);
        string destination = Path.Combine(Application.persistentDataPath,
                              System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");

            File.WriteAllBytes(destination, dataToSave);
        // On other platforms and in the editor the PNG is still written but nothing is shared; the
        // UI is restored either way.
        if (!Application.isEditor && Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "" + message);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
            // This later setType replaces the text/plain type set above, so the intent is sent as
            // image/jpeg.
            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);

            AnalyticsService.LogEvent("Share On Twitter");
        }

        isProcessing = false;
        TheBest.SetActive(false);
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(true);
        }
    }

}
