/*
 * Runs a trace-the-line round. Start reads the level from the MainManger object, sets the time
 * limit and distance tolerance, shows one random template from GameLines and schedules GameOver
 * after ReqTime. Each unpaused frame, PcMouse turns the mouse stroke into world points on a
 * LineRenderer, and Update grows the CountDown bar. On release, the stroke's ends and each of its
 * points are measured against the template's pointList and Win is set. GameOver then settles the
 * round once, guarded by PlayOver, whether the release or the timer reaches it first. With
 * SaveNewLine set there is no timer, and the released stroke becomes the template's points
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;
using Fabric;

public class InputManger : MonoBehaviour {
    public int Level;
    /// <summary>
    /// Seconds allowed for the round, set per level in Start and used both for the GameOver timer
    /// and for the CountDown bar.
    /// </summary>
    public float ReqTime;
    public GameObject Drow;
    private Vector3 currPos;
    private LineRenderer line;
    public Material shader;
    public GameLine GameLine;
    public GameLine[] GameLines;
    public bool SaveNewLine;
    /// <summary>
    /// Distance tolerance in world units: both stroke ends and every stroke point must come within
    /// it of the template.
    /// </summary>
    public float Hamesh;
    public float Width;
    private Renderer EndRender;

    private float SpendTime;
    private bool PlayOver;
    public GameObject Suffer;
    public Animator WinLoseClip;
    private bool Win;

    public RectTransform CountDown;
    private MainManger MainManger;
    private bool Drag;
    /// <summary>
    /// Depth handed to ScreenToWorldPoint, so mouse positions land on a plane 10 units in front of
    /// the camera.
    /// </summary>
    private float camDist = 10f;
    private GameObject LineEnd;

    /// <summary>
    /// A new point is recorded only after the cursor moves more than this from the last recorded
    /// point, so a held but still mouse does not pile up duplicates.
    /// </summary>
    public float dotDist = .1f;
    public List<Vector3> pointList = new List<Vector3>();
    Vector3 pos = Vector3.zero; // mouse position

    // Use this for initialization
    void Start () {
        MainManger = GameObject.Find("MainManger").GetComponent<MainManger>();
        Level = MainManger.Level;

        // Higher levels shorten the time and tighten the tolerance; level 5 and any value outside
        // 1 to 4 share 4 seconds and 0.6.
        switch (Level)
        {
            case 1:
                ReqTime = 12f;
                Hamesh = .7f;
                break;
            case 2:
                ReqTime = 8f;
                Hamesh = .65f;
                break;
            case 3:
                ReqTime = 6f;
                Hamesh = .60f;
                break;
            case 4:
                ReqTime = 5f;
                Hamesh = .60f;
                break;
            case 5:
                ReqTime = 4f;
                Hamesh = .60f;
                break;
            default:
                ReqTime = 4f;
                Hamesh = .60f;
                break;
        }

        // The int overload of Random.Range excludes the upper bound, so any index of GameLines can
        // be picked, and only that template is activated and scored against.
        int Rand = Random.Range(0, GameLines.Length);
        EventManager.Instance.PostEvent("Fx/Stomach");
        GameLines[Rand].gameObject.SetActive(true);
        GameLine = GameLines[Rand];
        // Without this timer GameOver is never reached in recording mode, since the release branch
        // also skips it there.
        if (!SaveNewLine)
        {
            Invoke("GameOver", ReqTime);
        }
    }

    // Update is called once per frame
    void Update () {
        if (!pauseManger.Paused)
        {
            PcMouse();

            if (!PlayOver)
            {
                SpendTime += Time.deltaTime;
                // The bar width is the elapsed fraction, e.g. 4 s into an 8 s level-2 round gives
                // 0.5; it stops growing once PlayOver is set.
                CountDown.localScale = new Vector3(SpendTime / ReqTime, 1, 1);
            }
        }
    }

    /// <summary>
    /// Builds the LineRenderer once; later strokes reuse it and only reset the point list and
    /// vertex count.
    /// </summary>
    private void createLine()
    {
        line = (new GameObject("Line")).AddComponent<LineRenderer>();
        line.material = shader;
        pointList = new List<Vector3>();
        line.SetWidth(Width, Width);
        line.sortingOrder = 10;
    }

    private void GameOver()
    {
        // PlayOver makes this run once, whichever caller comes first; if the timer fires before
        // any scored stroke, Win is still false and the round is lost.
        if (!PlayOver)
        {
            PlayOver = true;
            if (Win)
            {
                MainManger.TotalScore += (100 + MainManger.ScoreRand());
                MainManger.NextGameAfter(2f);
                EventManager.Instance.PostEvent("Fx/MaleSigh");
                Suffer.SetActive(false);
                WinLoseClip.gameObject.SetActive(true);
                WinLoseClip.SetBool("Win", true);
            }
            else
            {
                MainManger.LoseAnim = true;
                MainManger.LoseInMiniGameName();
                MainManger.Lifes--;
                MainManger.NextGameAfter(2f);
                EventManager.Instance.PostEvent("Fx/Die");
                Suffer.SetActive(false);
                WinLoseClip.gameObject.SetActive(true);
                WinLoseClip.SetBool("Win", false);
            }
        }
    }

    void PhoneTouch()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Vector3 fromPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
                fromPosition = new Vector3(fromPosition.x, fromPosition.y, 0);
                Instantiate(Drow, fromPosition, Quaternion.identity);
                Debug.Log(fromPosition);
            }
        }
    }

    void PcMouse()
    {

        // The three branches are exclusive per frame: a press starts a stroke, a hold extends it,
        // and a release with more than two points is scored; nothing responds once PlayOver is
        // set.
        if (Input.GetMouseButtonDown(0) && !PlayOver)
        {
            if (line == null)
            {
                createLine();
            }
            // Clears the previous stroke so a new press starts from scratch on the same
            // LineRenderer.
            pointList.RemoveRange(0, pointList.Count);

            // Press began, save position
            pos = Input.mousePosition;
            pos.z = camDist;
            currPos = Camera.main.ScreenToWorldPoint(pos);
            GameObject TheIcon = Instantiate(Drow, currPos, Quaternion.identity);
            EndRender = TheIcon.GetComponent<Renderer>();
            EndRender.sortingOrder = 10;
            pointList.Add(currPos);
            line.SetVertexCount(pointList.Count);
            line.SetPosition(pointList.Count - 1, pointList[pointList.Count - 1]);


        }
        else if (Input.GetMouseButton(0) && !PlayOver)
        {
            if (!Drag)
            {
                Drag = true;
            }
            pos = Input.mousePosition;
            pos.z = camDist;
            pos = Camera.main.ScreenToWorldPoint(pos);

            // A single end marker is created on the first held frame, then moved to the cursor
            // every frame, across later strokes too.
            if (LineEnd == null)
            {
                LineEnd = Instantiate(Drow, currPos, Quaternion.identity);
                EndRender = LineEnd.GetComponent<Renderer>();
                EndRender.sortingOrder = 10;
            }
            LineEnd.transform.position = pos;

            // if pointer moved a new minimum distance
            // add a point at the mouse position and update line
            if (Vector3.Distance(pos, currPos) > dotDist)
            {

                pointList.Add(pos);
                line.SetVertexCount(pointList.Count);
                line.SetPosition(pointList.Count - 1, pointList[pointList.Count - 1]);
                currPos = pos;
            }
        }
        else if (Input.GetMouseButtonUp(0) && pointList.Count > 2  && !PlayOver)
        {

            Win = true;
            bool StartPointEqual = true;
            float TheCurrStart = 0;
            float TheCurrEnd = 0;

            // Chooses the orientation. If the stroke's first point is nearer the template's first
            // point than its last point is (e.g. 0.3 against 2.5), ends are matched
            // start-to-start, otherwise reversed, so the line may be traced either way.
            if (Vector3.Distance(pointList[0], GameLine.pointList[0]) < Vector3.Distance(pointList[pointList.Count - 1], GameLine.pointList[0]))
            {
                StartPointEqual = true;
            }
            else
            {
                StartPointEqual = false;
            }

            if (StartPointEqual)
            {
                TheCurrStart = Vector3.Distance(pointList[0], GameLine.pointList[0]);
                TheCurrEnd = Vector3.Distance(pointList[pointList.Count - 1], GameLine.pointList[GameLine.pointList.Count - 1]);
            }
            else
            {
                TheCurrStart = Vector3.Distance(pointList[0], GameLine.pointList[GameLine.pointList.Count - 1]);
                TheCurrEnd = Vector3.Distance(pointList[pointList.Count - 1], GameLine.pointList[0]);
            }

            // Appends the last held cursor position after the ends are measured, so it only takes
            // part in the per-point check below.
            pointList.Add(pos);
            line.SetVertexCount(pointList.Count);
            line.SetPosition(pointList.Count - 1, pointList[pointList.Count - 1]);

            // Both ends within Hamesh, e.g. 0.5 and 0.4 against level 1's 0.7, lead on to checking
            // every point; otherwise the stroke loses at once.
            if (TheCurrStart <= Hamesh && TheCurrEnd <= Hamesh)
            {
                for (int i = 0; i < pointList.Count; i++)
                {
                    // Starting at 1 caps the nearest distance, so a point with no template point
                    // closer than 1 still fails, because every level's Hamesh is below 1.
                    float MinDist = 1;
                    for (int j = 0; j < GameLine.pointList.Count; j++)
                    {
                        float Dist = Vector3.Distance(pointList[i], GameLine.pointList[j]);
                        if (Dist < MinDist)
                        {
                            MinDist = Dist;
                        }
                    }
                    // One stray point is enough to lose; the loop goes on, but nothing sets Win
                    // back to true.
                    if (MinDist >= Hamesh)
                    {
                        Win = false;
                    }
                }
            }
            else
            {
                Win = false;
            }


            if (SaveNewLine)
            {
                // Recording mode stores the stroke as the template's points instead of ending the
                // round; the list object itself is assigned, not copied.
                GameLine.pointList = pointList;
            }
            else
            {
                GameOver();
            }
        }
    }

}
