/*
 * Fits the main camera to the device screen in Awake. It compares width / height against each
 * SecrenSet's Rito and keeps the closest one within 0.5. The camera's orthographic size is set to
 * that preset's ScreenZoom, and its CameraYPos is added to the camera's current Y.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenResizer : MonoBehaviour
{


	[System.Serializable]
	public class SecrenSet
	{
		public string Name;
		public float Rito;
		public float ScreenZoom;
		public float CameraYPos;
	}

	public List<SecrenSet> SecrenSets = new List<SecrenSet>();

	private void Awake()
	{
		float Width = Screen.width;
		float Height = Screen.height;

		float ritoReal = Width / Height;
		// Only presets within 0.5 of the real ratio count. At least one must qualify, or Nearest
		// stays -1.
		float NearestRito = 0.5f;

		int Nearest = -1;

		for (int a = 0; a < SecrenSets.Count; a++)
		{
			if (Mathf.Abs(ritoReal - SecrenSets[a].Rito) < NearestRito)
			{
				// Each match tightens the threshold, so a later preset must be strictly closer and
				// ties keep the earlier one. For example, a 1080×1920 screen gives 0.5625, so a
				// 0.56 preset beats a 0.75 one.
				Nearest = a;
				NearestRito = Mathf.Abs(ritoReal - SecrenSets[a].Rito);
			}
		}
		Camera.main.orthographicSize = SecrenSets[Nearest].ScreenZoom;
		Camera.main.transform.position = new Vector3(Camera.main.transform.position.x,
		Camera.main.transform.position.y + SecrenSets[Nearest].CameraYPos,
		Camera.main.transform.position.z);


	}

}
