/*
 * Shows one of four objects chosen by MainManger.Level, with levels 1 to 4 mapping to Opj1 to
 * Opj4. Any other level picks Opj3 or Opj4 at random and plays its Animator at 1.5× speed.
 */
using UnityEngine;

public class SpeedingPage : MonoBehaviour {
	MainManger MainManger;
	int level;
	public GameObject Opj1;
	public GameObject Opj2;
	public GameObject Opj3;
	public GameObject Opj4;

	Animator Anim;

	// Use this for initialization
	void Start () {
		MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
		level = MainManger.Level;

		switch (level)
		{

			case 1:
				Opj1.SetActive(true);
				break;
			case 2:

				Opj2.SetActive(true);

				break;
			case 3:
				Opj3.SetActive(true);

				break;
			
			case 4:
				Opj4.SetActive(true);

				break;
			default:
				

				// The upper bound is excluded, so ran is 3 or 4 and Anim is always set before its
				// speed changes.
				int ran = Random.Range(3, 5);
				
				if (ran == 3)
				{
					Opj3.SetActive(true);
					Anim = Opj3.GetComponent<Animator>();
				}
				if (ran == 4)
				{
					Opj4.SetActive(true);
					Anim = Opj4.GetComponent<Animator>();
				}
				Anim.speed = 1.5f;

				break;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
