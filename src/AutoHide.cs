/*
 * Deactivates its GameObject Timer seconds after each time it is enabled.
 */
using UnityEngine;

public class AutoHide:MonoBehaviour
{
	public float Timer;

	void OnEnable ()
	{
		Invoke ("SetFalse", Timer);
	}

	void SetFalse ()
	{
		gameObject.SetActive (false);
	}

}
