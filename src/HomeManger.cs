using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Home screen: the points popup and the panels that block plate taps, and the start of a run.
/// </summary>
public class HomeManger : MonoBehaviour {
	public GameObject PopReqPoint;
	public GameObject ExitPanel;
	public GameObject ResetPanel;

	/// <summary>
	/// Opens the points popup with the given points in its label.
	/// </summary>
	public void PlateNewPop (int Points)
	{
		PopReqPoint.SetActive (true);
		PopReqPoint.GetComponentInChildren<Text> ().text = Points.ToString ();
	}

	public void RemoteInvoke (string Method, float t)
	{
		Invoke (Method, t);
	}

	/// <summary>
	/// Pops the points that the next plate needs.
	/// </summary>
	void NewPop ()
	{
		PlateNewPop (UnlockSystem.ToUnlockNew);
	}

	public void Play ()
	{
		MainManger.instance.NextGame ();
	}
}
