/*
 * Logs Firebase Cloud Messaging activity from a component that persists across scenes. On Start it
 * keeps its object alive across scene loads and calls the interstitial request. It then subscribes
 * two handlers: one writes the registration token to the Unity log, the other writes a notice for
 * each incoming message.
 */
using Fabric;
using Firebase.Analytics;
using Firebase.Messaging;
using UnityEngine;

public class FirebaseServices : MonoBehaviour {


	// Use this for initialization
	void Start()
	{
        DontDestroyOnLoad(this.gameObject);
        RequestInterstitial();

        Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
        Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;

    }

    public static void ShowBanner()
    {
    }

    public static void HideBanner()
    {

    }

    void RequestBanner()
    {
    }

    public static void RequestInterstitial()
    {

    }

    public static void LoadAds()
    {
    
    }


    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        Debug.Log("Received a new message");
    }

    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        Debug.Log("Received Registration Token: " + token.Token);
    }
}
