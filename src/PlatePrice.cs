/*
 * Clicking a plate opens its price popup with the plate's required points, but only while no other
 * panel or popup is shown.
 */
using UnityEngine;

public class PlatePrice : MonoBehaviour {
	public UnlockSystem UnlockSystem;
	public HomeManger HomeManger;
	public int Num;
	public GameObject Pop, Settings;
	// Use this for initialization
	void Start () {
	}

	void OnMouseDown()
	{
		bool Able = !(HomeManger.PopReqPoint.activeSelf || HomeManger.ExitPanel.activeSelf || HomeManger.ResetPanel.activeSelf || Pop.activeSelf || Settings.activeSelf);

		if (Able) {
			HomeManger.PlateNewPop (UnlockSystem.Plates [Num].reqPoints);
		}
	}
}
