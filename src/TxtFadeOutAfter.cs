/*
 * After After seconds, fades the first child Text to fully transparent while keeping its colour.
 * Each frame it lerps 3% of the way toward alpha 0, then snaps to exactly 0 once alpha is at or
 * below 0.01.
 */
using UnityEngine;
using UnityEngine.UI;

public class TxtFadeOutAfter : MonoBehaviour {
    Text Target;
     Color fade;
    bool StartFade = false;
    public float After=0;
    // Use this for initialization
    void Start () {
        Target = gameObject.GetComponentInChildren<Text>();
        // The target is the text's starting colour with alpha 0, so the lerp changes only
        // transparency.
        fade = Target.color;
        fade.a = 0;
        Invoke("fadeNow", After);

    }
	
	// Update is called once per frame
	void Update () {
        if(Target.color.a > 0.01f && StartFade)
        {
            // The fade slows as it goes: alpha 1 becomes 0.97, then about 0.941, and reaches 0.01
            // after about 151 frames.
            Target.color = Color.Lerp(Target.color, fade, 0.03f);

        }else if (Target.color.a <= 0.01f && StartFade)
        {
            Target.color = fade;
            StartFade = false;
        }

    }

    void fadeNow()
    {
        StartFade = true;
    }



}
