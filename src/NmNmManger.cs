/*
 * Runs a tracing mini-game in which mouse strokes are drawn as LineRenderer lines with dot
 * sprites. Their points are checked against GameLine's target points. Start sets the time limit
 * from MainManger's level. It also schedules GameOver and the first ChickWin check. PcMouse builds
 * strokes and runs ChickWin on each release. ChickWin gathers every stroke's points into pointList
 * and ends the game as a win when nearly all target points are covered. Otherwise it keeps
 * rechecking each second until time is almost up. With SaveNewLine set, the drawn points are
 * copied to GameLine as its target.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

public class NmNmManger : MonoBehaviour {
	public int Level;
	public float ReqTime;
	public GameObject Drow;
	float camDist = 10;
	public float dotDist = 0.1f;
	public List<Vector3> pointList = new List<Vector3> ();
	List<Vector3> CurPointList = new List<Vector3> ();
	Vector3 currPos, pos = Vector3.zero;
	LineRenderer line;
	public Material shader;
	public GameLine GameLine;
	public bool SaveNewLine;
	/// <summary>
	/// Hamesh is the distance within which a target point counts as drawn; Width is the stroke
	/// width.
	/// </summary>
	public float Hamesh, Width;
	Renderer EndRender;
	float SpendTime;
	bool PlayOver;
	public GameObject Suffer;
	public Animator WinLoseClip;
	bool Win;
	public RectTransform CountDown;
	MainManger MainManger;
	float UnDrawPercent;
	int TakenPoints;
	public GameObject Game1,Game2;
	void Start()
	{
		MainManger = GameObject.Find ("MainManger").GetComponent<MainManger> ();
		Level = MainManger.Level;
		switch (Level) {
		case 1:
			ReqTime = 6;
			break;
		case 2:
			ReqTime = 5.5f;
			break;
		case 3:
			ReqTime = 5;
			break;
		case 4:
			ReqTime = 4.5f;
			break;
		case 5:
			ReqTime = 4;
			break;
		default:
			ReqTime = 3.8f;
			break;
		}
		Invoke ("GameOver", ReqTime);
		// In SaveNewLine mode no periodic check runs; only stroke releases call ChickWin.
		if (!SaveNewLine) {
			Invoke ("ChickWin", 1f);
		}
	}

	bool Drag;

	void Update()
	{
			if (!pauseManger.Paused) {
				PcMouse ();
				if (!PlayOver) {
					SpendTime += Time.deltaTime;
					CountDown.localScale = new Vector3 (SpendTime / ReqTime, 1, 1);
				}
		}
	}

	void createLine()
	{
		// Each stroke gets its own GameObject and LineRenderer; line is set to null on release, so
		// the next press starts a new one.
		line = (new GameObject("Line")).AddComponent<LineRenderer>();
		line.material = shader;

		CurPointList.RemoveRange (0, CurPointList.Count);
		CurPointList = new List<Vector3> ();

		line.SetWidth(Width ,Width ); 
		line.sortingOrder = 10;
	}

	GameObject LineEnd;

	/// <summary>
	/// Only the first call counts. A win adds 100 plus 5–24 points and moves on after 2 s. A loss
	/// costs a life and moves on after 1.5 s.
	/// </summary>
	void GameOver () {
		if (!PlayOver) {
			PlayOver = true;
			if (Win) {
				Game2.SetActive (false);
				EventManager.Instance.PostEvent ("Fx/Blink", EventAction.PlaySound);
				MainManger.TotalScore += 100+MainManger.ScoreRand();
				MainManger.NextGameAfter (2f);
				Suffer.SetActive (false);
				WinLoseClip.SetBool ("Win", true);
			} else {
				MainManger.LoseAnim = true;
				MainManger.LoseInMiniGameName ();
				MainManger.Lifes--;
				MainManger.NextGameAfter (1.5f);
				Suffer.SetActive (false);
				WinLoseClip.SetBool ("Lose", true);
			}
		}
	}

	void PhoneTouch()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch (i).phase == TouchPhase.Moved) {
				Vector3 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch (i).position);
				pos = new Vector3 (pos.x, pos.y, 0);
				Instantiate (Drow, pos, Quaternion.identity);
				Debug.Log (pos);
			}
		}
	}

	public float dragSpeedLimit=20;

	void PcMouse()
	{
		// Press: start a stroke with one point and dot at the pointer. TakenPoints is reset to 0
		// because CurPointList is emptied.
		if (Input.GetMouseButtonDown(0) && !PlayOver) { //Draw some dots 
			EventManager.Instance.PostEvent ("Fx/Clean", EventAction.PlaySound);
			if (line == null) {
				createLine ();
			}
			CurPointList.RemoveRange (0, CurPointList.Count);
			TakenPoints = 0;
			pos = Input.mousePosition;
			// ScreenToWorldPoint reads z as the distance from the camera, placing points camDist
			// units in front of it.
			pos.z = camDist;
			currPos = Camera.main.ScreenToWorldPoint(pos);
			GameObject TheIcon = Instantiate (Drow, currPos, Quaternion.identity);
			EndRender = TheIcon.GetComponent<Renderer> ();
			EndRender.sortingOrder = 10;
			
			CurPointList.Add(currPos);
			line.SetVertexCount(CurPointList.Count);
			line.SetPosition(CurPointList.Count-1, CurPointList[CurPointList.Count-1]);
		} else {
			if (Input.GetMouseButton(0) && !PlayOver) {
				if (!Drag) {
					Drag = true;
				}
				pos = Input.mousePosition;
				pos.z = camDist;
				pos = Camera.main.ScreenToWorldPoint (pos);
				if (LineEnd == null) {
					LineEnd = Instantiate (Drow, currPos, Quaternion.identity);
					EndRender = LineEnd.GetComponent<Renderer> ();
					EndRender.sortingOrder = 10;
				}
				// LineEnd tracks the pointer. Once the pointer is more than dotDist from the last
				// point, that point is committed, a fresh dot is left there and the pointer
				// becomes the new last point.
				LineEnd.transform.position = pos;
				if (Vector3.Distance (pos, currPos) > dotDist) {
					LineEnd = Instantiate (Drow, currPos, Quaternion.identity);
					EndRender = LineEnd.GetComponent<Renderer> ();
					EndRender.sortingOrder = 10;

					CurPointList.Add (currPos);
					line.SetVertexCount (CurPointList.Count);
					line.SetPosition (CurPointList.Count - 1, CurPointList [CurPointList.Count - 1]);

					currPos = pos;
				}
			} else {
				// Release: a stroke with more than two points gets its end point, is closed and is
				// scored. Shorter strokes are left unscored.
				if (Input.GetMouseButtonUp(0)&& CurPointList.Count >2 && !PlayOver) {
					EventManager.Instance.PostEvent ("Fx/Clean", EventAction.StopSound);
					CurPointList.Add (currPos);
					line.SetVertexCount (CurPointList.Count);
					line.SetPosition (CurPointList.Count - 1, CurPointList [CurPointList.Count - 1]);
					line = null;

					ChickWin ();

					CurPointList.RemoveRange (0, CurPointList.Count);

					if (SaveNewLine) {
						GameLine.pointList = pointList;
					}
				}
				else {
					EventManager.Instance.PostEvent ("Fx/Clean", EventAction.StopSound);				
				}
			}
		}
	}

	void ChickWin()
	{
		if (!PlayOver) {
			// Points from all strokes accumulate in pointList, each stroke point once.
			for (int i = TakenPoints; i < CurPointList.Count; i++) {
				pointList.Add (CurPointList [i]);
			}
			TakenPoints = CurPointList.Count;
			Win = true;
			float UnDraw = 0;
			for (int i = 0; i < GameLine.pointList.Count; i++) {
				// Min starts at 3, so a target point with no drawn point nearer than 3 units keeps
				// Min at 3.
				float Min = 3;
				for (int l = 0; l < pointList.Count; l++) {
					float dist = Vector3.Distance (pointList [l], GameLine.pointList [i]);
					if (dist < Min) {
						Min = dist;
					}
				}
				if (Min >= Hamesh) {
					UnDraw++;
				}
			}
			// Adding 0.01 avoids dividing by zero for an empty target. The ratio is the share of
			// target points left undrawn; above 5% is not yet a win.
			UnDrawPercent = ((UnDraw / (GameLine.pointList.Count + 0.01f)) * 100);
			// With 40 target points, 2 undrawn gives about 4.999 and wins; 3 undrawn gives about
			// 7.5 and does not.
			if (UnDrawPercent > 5) {
				Win = false;
			} else {
				Win = true;
			}
			if (Win) {
				GameOver ();
			} else {
				// Rechecks every second while more than half a second of play remains.
				if (!PlayOver && ReqTime - SpendTime > 0.5f) {
					Invoke ("ChickWin", 1f);
				}
			}
		}
	}
}
