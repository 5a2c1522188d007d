/*
 * Unlocks plates as the best score passes each plate's required points, and animates each unlock.
 * Only the count of open plates is saved, and Awake rebuilds the open plates from it and publishes
 * the next threshold in the static ToUnlockNew. ChickToUnlock opens at most one qualifying plate
 * per call through UnlockPlate, which fills the shared animation fields that Update plays. The
 * plate slides to its table spot while its shadow fades, then the arm returns, then the best score
 * is checked again so further plates unlock in turn. A check that opens nothing schedules the home
 * screen's NewPop call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UnlockSystem : MonoBehaviour
{
    [Serializable]
    public class Plate
    {
        public string Name;
        public bool Open;
        public int reqPoints;
        public GameObject Opject;
        public Transform PosInTable;
        public GameObject arm;
        public GameObject Unlocked;
    }

    public List<Plate> Plates;

    public int BestScore;
    public int OpenPlates ;
    public static int ToUnlockNew;

    /// <summary>
    /// Animation state written by UnlockPlate and consumed by Update; because these fields are
    /// shared, only one unlock animates at a time.
    /// </summary>
    private GameObject PlateObject;
    private SpriteRenderer ShadowRen;
    private Color FadeColor;
    Vector3 FromPos = Vector3.zero;
    Vector3 ToPos = Vector3.zero;
    public float smoothTime = 1F;
    private Vector3 velocity = Vector3.zero;
    private bool StartSmooth;
    public GameObject Arm;
    public Sprite Arm2;
    MainManger MainManger;
    HomeManger HomeManger;

    private bool  LastChick;
    bool PopSet;
    void Awake()
    {
        // Saved values replace the inspector values only when positive.
        if (SaveLoad.GetInt("OpenPlates") > 0)
        { OpenPlates = SaveLoad.GetInt("OpenPlates"); }
        if (SaveLoad.GetInt("BestScore") > 0)
        { BestScore = SaveLoad.GetInt("BestScore"); } 
        print("OpenPlates " + OpenPlates);
        for (int i = 0; i < Plates.Count; i++)
        {
            // Open state is rebuilt from the count alone: plates at an index below OpenPlates go
            // straight to their table spot with the shadow hidden, and the rest are hidden.
            if (i < OpenPlates)
            {
                ShadowRen = Plates[i].Unlocked.GetComponent<SpriteRenderer>();
                ShadowRen.enabled = false;
                Plates[i].Open = true;
                Plates[i].Opject.SetActive(true);
                Plates[i].Opject.transform.position = Plates[i].PosInTable.position;
            }
            else
            { Plates[i].Opject.SetActive(false); }
        }
        
        if(OpenPlates < Plates.Count)
        {
            
            // For example, with two plates open the next threshold is Plates[2].reqPoints.
            ToUnlockNew = Plates[OpenPlates].reqPoints;
        }
        else
        {
            print("All Unlocked");
        }
        MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
        HomeManger = GameObject.Find("HomeManger").GetComponent<HomeManger>();

    }

    void Start ()
    {


        if (SaveLoad.GetInt("NewPlateReady") == 1)
        {

            if (OpenPlates < Plates.Count)
            {
                // The flag is cleared before unlocking so the pending unlock is consumed once.
                SaveLoad.SetInt("NewPlateReady", -1);
                ChickToUnlock(ToUnlockNew);
                if (OpenPlates < Plates.Count)
                {
                    ToUnlockNew = Plates[OpenPlates].reqPoints;
                }
            }
        }
        else if(OpenPlates > 0 && OpenPlates <Plates.Count)
        {
            
            ChickToUnlock(BestScore);
        }
            
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        
        if (StartSmooth)
        {
            // Plate moving: the arm rides on the plate and the shadow alpha drops 0.02 per frame,
            // so from alpha 1 it reaches 0 after 50 frames.
            if (Vector3.Distance(PlateObject.transform.position, ToPos) > 0.01f)
            {
                FadeColor.a -= 0.02f;
                ShadowRen.color = FadeColor;
                Arm.transform.position = PlateObject.transform.position;
                PlateObject.transform.position = Vector3.SmoothDamp(PlateObject.transform.position, ToPos, ref velocity, smoothTime);
            }
            else if (Vector3.Distance(Arm.transform.position, FromPos) > 0.1f)
            {
                Arm.transform.position = Vector3.SmoothDamp(Arm.transform.position, FromPos, ref velocity, smoothTime);
            }
            else
            {
                // Done: the next frame takes the LastChick branch, which checks BestScore again
                // and can start another unlock.
                LastChick = true;
                ShadowRen.gameObject.SetActive(false);
                StartSmooth = false;
            }
        }
        else if(LastChick)
        {

            ChickToUnlock(BestScore);
            LastChick = false;
        }
        else if (PopSet)
        {
            PopSet = false;
            HomeManger.RemoteInvoke("NewPop", 1.5f);
        }
    }

    /// <summary>
    /// Marks the plate open and starts its animation; OpenPlates and the saved count are updated by
    /// the caller.
    /// </summary>
    private void UnlockPlate(int Num)
    {
        ShadowRen = Plates[Num].Unlocked.GetComponent<SpriteRenderer>();
        FadeColor = ShadowRen.color;
        Plates[Num].Opject.SetActive(true);
        Plates[Num].Open = true;
        PlateObject = Plates[Num].Opject;
        ToPos = Plates[Num].PosInTable.position;
        // Captured before the plate moves, so this is where the arm returns.
        FromPos = PlateObject.transform.position;
        Arm = Plates[Num].arm;
        StartSmooth = true;

    }
    public void ChickToUnlock(int point)
    {
        if (OpenPlates < Plates.Count)
        {

            bool StopSearch = false;
            for (int i = 0; i < Plates.Count; i++)
            {
                // StopSearch lets only the first qualifying plate in list order open: with point
                // 250 and unopened plates needing 200 then 100, the 200 plate opens.
                if (!Plates[i].Open && point >= Plates[i].reqPoints && !StopSearch)
                {
                    UnlockPlate(i);
                    StopSearch = true;
                    if (OpenPlates < Plates.Count)
                    {
                        OpenPlates++;
                        SaveLoad.SetInt("OpenPlates", OpenPlates);
                    }
                }
            }
            if (!StopSearch)
            {
                PopSet = true;
            }
            // TotalScore is reset whenever plates remain, whether or not a plate opened.
            MainManger.TotalScore = 0;
        }
        else
        {
            print("AllUnlocked");
        }
        if (OpenPlates < Plates.Count)
        {
            ToUnlockNew = Plates[OpenPlates].reqPoints;
        }
    }
}
