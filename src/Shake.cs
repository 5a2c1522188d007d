using UnityEngine;

public class Shake : MonoBehaviour
{
	Vector3 RandPos;

	private Vector3 velocity = Vector3.zero;

	public float Smoth;
	Vector3 DefaultPos;
	public float Size;
	// Use this for initialization

	void Start()
	{
		DefaultPos = transform.position;
	}

	// Update is called once per frame
	void Update()
	{

		// A new random target within ±Size of the start position each frame. SmoothDamp over Smoth
		// turns this into jitter rather than jumps.
		RandPos = DefaultPos + new Vector3(Random.Range(-Size, Size), Random.Range(-Size, Size), 0f);

		transform.position = Vector3.SmoothDamp(transform.position, RandPos, ref velocity, Smoth);
	}
}
