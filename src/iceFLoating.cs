/*
 * Floats an ice body: while it overlaps a trigger it is pushed upward, and it plays an ice sound
 * on each collision.
 */
using UnityEngine;

public class iceFLoating : MonoBehaviour
{
    private Rigidbody2D Rig;
	// Use this for initialization
	void Awake ()
	{
	    Rig = gameObject.GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay2D(Collider2D Other)
    {
        

         // A trigger 0.5 tall in scale gives a force of 24; one scaled 2 gives 6.
         float inverseScale = 1/Other.gameObject.transform.localScale.y;

        Rig.AddForce(Vector2.up * inverseScale * 12);

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
       
        Fabric.EventManager.Instance.PostEvent("Fx/Ice", Fabric.EventAction.PlaySound);

    }

}
