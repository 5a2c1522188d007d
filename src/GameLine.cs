using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A target path in world units, read by the trace and draw mini-games.
/// </summary>
public class GameLine : MonoBehaviour {
	public List<Vector3> pointList = new List<Vector3> ();
}
