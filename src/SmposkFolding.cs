/*
 * Handles clicks on a folding object. While FoldManger.PlayOver is false, each click plays Fx/Lf
 * and fires the Animator's Next trigger. After the third click Finsh becomes true and further
 * clicks are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Fabric;

public class SmposkFolding : MonoBehaviour
{
	Animator Anim;

	public bool Finsh=false;

	int State = 0;
	FoldManger FoldManger;
	// Use this for initialization
	void Start()
	{
		FoldManger = GameObject.Find("FoldManger").GetComponent<FoldManger>();
		Anim = gameObject.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{
	
	
	}

	void OnMouseDown()
	{
		if (!FoldManger.PlayOver&&!Finsh)
		{
			EventManager.Instance.PostEvent("Fx/Lf");
			Anim.SetTrigger("Next");
			State++;
			if(State>= 3)
			{
		
				Finsh = true;
			}

		}
	}
}
