/*
 * Clickable covered item in a guessing mini-game run by the SmposkManger on its grandparent. The
 * first click, unless the round is over or paused, reveals a sprite. In LhmaGame mode the right
 * item shows LhmaSprit and a wrong one shows jbnSprit, and otherwise the reverse. A right choice
 * sets the manager's Win and calls its GameOver, while a wrong one only reveals. After opening,
 * Update plays a short squash-and-stretch.
 */
using Fabric;
using UnityEngine;


public class smposk : MonoBehaviour
{
    public bool RighChouse;
    private bool Opened;

    private SpriteRenderer Render;
    public Sprite jbnSprit;
    public Sprite LhmaSprit;
    private SmposkManger SmposkManger;
    private Vector3 StartScale = new Vector3(0.95f, 1.05f, 1f);
    private Vector3 EndScale = new Vector3(1.05f, 0.95f, 1f);
    private Vector3 NorScale = new Vector3(1, 1, 1);
    private Vector3 Vel = Vector3.zero;
    private Vector3 Vel2 = Vector3.zero;
    private int State;

    // Use this for initialization
    void Start()
    {
        Render = GetComponent<SpriteRenderer>();
        // The manager is taken from the grandparent, so the item must sit two levels below it.
        SmposkManger = transform.parent.parent.GetComponent<SmposkManger>();
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if(Opened && !pauseManger.Paused)
        {
           
            
                // State 0 stretches toward EndScale, state 1 squashes toward StartScale and state
                // 2 settles at scale 1. State only moves forward, so the bounce plays once.
                if (transform.localScale.x < 1.049f && State == 0)
                {

                    transform.localScale = Vector3.SmoothDamp(transform.localScale, EndScale, ref Vel, 0.02f);
                }
                else if (transform.localScale.x > 0.959f && State != 2)
                {
                    State = 1;
                    transform.localScale = Vector3.SmoothDamp(transform.localScale, StartScale, ref Vel2, 0.02f);
                 }
                else if (transform.localScale.x != 1)
                {
                    State = 2;
                    transform.localScale = Vector3.SmoothDamp(transform.localScale, NorScale, ref Vel2, 0.02f);
                }
        }
    }

    void OnMouseDown()
    {
        // Opened lets each item be revealed only once.
        if (!Opened && !SmposkManger.PlayOver &&!pauseManger.Paused)
        {
            
            if (SmposkManger.LhmaGame)
            {
                
                if (RighChouse)
                {
                    SmposkManger.Win = true;
                    SmposkManger.GameOver();
                    Render.sprite = LhmaSprit;
                    
                }
                else
                {
                    Render.sprite = jbnSprit;

                }
            }
            else
            {

                if (RighChouse)
                {
                    SmposkManger.Win = true;
                    SmposkManger.GameOver();
                    Render.sprite = jbnSprit;

                }
                else
                {
                    Render.sprite = LhmaSprit;
                }
            }
            EventManager.Instance.PostEvent("Fx/Pit", EventAction.PlaySound);
            Opened = true;
        }
    }
}
