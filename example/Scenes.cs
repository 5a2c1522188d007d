using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, holding only the objects and fields that their scripts read, with blank art. World
/// units: the camera shows 5.625 x 10 of them, 192 pixels each, centred on pixel 540, 960.
/// </summary>
public static class Scenes
{
	public static readonly string[] MiniGames = { "Input", "NmNm", "Twazon", "Drinking", "Lqma", "Fold", "Smposk", "Moslsl", "Vemto" };

	public static void Register()
	{
		var scenes = new Dictionary<string, Action>
		{
			["Splash"] = Splash, ["Home"] = Home, ["ScoreScene"] = ScoreScene, ["LevelUp"] = LevelUp,
			["Input"] = Input, ["NmNm"] = NmNm, ["Twazon"] = Twazon, ["Drinking"] = Drinking, ["Lqma"] = Lqma,
			["Fold"] = Fold, ["Smposk"] = Smposk, ["Moslsl"] = Moslsl, ["Vemto"] = Vemto,
		};
		foreach (var scene in scenes)
			Engine.RegisterScene(scene.Key, () =>
			{
				Console.WriteLine("scene: " + scene.Key);
				Obj("Main Camera", z: -10, tag: "MainCamera").AddComponent<Camera>();
				scene.Value();
			});
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject(name, typeof(RectTransform)) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged") where T : Component, new()
	{
		return Obj(name, parent, x, y, 0, active, tag).AddComponent<T>();
	}

	static Text Label(string name, Transform parent = null, string text = "", float x = 0)
	{
		var label = Add<Text>(name, parent, x);
		label.text = text;
		return label;
	}

	static RectTransform CountDown()
	{
		return (RectTransform)Obj("CountDown", y: 4.5f).transform;
	}

	static void Pause()
	{
		Obj("PausePanel", Obj("pauseManger").AddComponent<pauseManger>().transform, active: false);
	}

	static GameLine Line(string name, bool active, params Vector3[] corners)
	{
		var line = Add<GameLine>(name, active: active);
		for (int i = 0; i + 1 < corners.Length; i++)
			for (float t = 0; t < 1; t += 0.25f / Vector3.Distance(corners[i], corners[i + 1]))
				line.pointList.Add(corners[i] + (corners[i + 1] - corners[i]) * t);
		line.pointList.Add(corners[corners.Length - 1]);
		return line;
	}

	static void Splash()
	{
		var main = Add<MainManger>("MainManger");
		main.MiniGames = MiniGames;
		main.Lifes = 3;
		main.Level = 1;
		Add<SaveLoad>("SaveLoad");
		Add<FirebaseServices>("FirebaseServices");
		Add<AdsManger>("AdsManger");
		var splash = Add<Splash>("Splash");
		splash.AskPanel = Obj("AskPanel", active: false);
		splash.GameName = Obj("GameName", active: false);
		splash.Story = Obj("Story", active: false);
		splash.Name = Obj("Name", active: false);
	}

	static void Home()
	{
		Camera.main.gameObject.AddComponent<ScreenResizer>().SecrenSets = new List<ScreenResizer.SecrenSet>
		{
			new ScreenResizer.SecrenSet { Name = "9:16", Rito = 0.5625f, ScreenZoom = 5 },
			new ScreenResizer.SecrenSet { Name = "9:19.5", Rito = 0.4615f, ScreenZoom = 6, CameraYPos = -0.5f },
			new ScreenResizer.SecrenSet { Name = "3:4", Rito = 0.75f, ScreenZoom = 4.2f, CameraYPos = 0.4f },
		};
		var home = Add<HomeManger>("HomeManger");
		home.PopReqPoint = Obj("PopReqPoint", active: false);
		home.PopReqPoint.AddComponent<AutoHide>().Timer = 2;
		Label("Points", home.PopReqPoint.transform);
		home.ExitPanel = Obj("ExitPanel", active: false);
		home.ResetPanel = Obj("ResetPanel", active: false);
		GameObject pop = Obj("Pop", active: false), settings = Obj("Settings", active: false);
		var unlock = Add<UnlockSystem>("UnlockSystem");
		unlock.OpenPlates = 1;
		unlock.Plates = new List<UnlockSystem.Plate>();
		int[] reqPoints = { 0, 300, 700, 1200 };
		for (int i = 0; i < reqPoints.Length; i++)
		{
			var plate = new UnlockSystem.Plate
			{
				Name = "Plate" + (i + 1), reqPoints = reqPoints[i],
				Opject = Obj("Plate" + (i + 1), x: i - 1.5f, y: -3.5f),
				PosInTable = Obj("Slot" + (i + 1), x: i - 1.5f, y: 1.5f).transform,
				arm = Obj("Arm" + (i + 1), x: i - 1.5f, y: -3.5f),
				Unlocked = Add<SpriteRenderer>("Shadow" + (i + 1), x: i - 1.5f, y: 1.5f).gameObject,
			};
			unlock.Plates.Add(plate);
			var price = plate.Opject.AddComponent<PlatePrice>();
			price.UnlockSystem = unlock;
			price.HomeManger = home;
			price.Num = i;
			price.Pop = pop;
			price.Settings = settings;
		}
		var languge = Obj("Languge");
		Obj("Ar", languge.transform);
		Obj("Eng", languge.transform);
		languge.AddComponent<Languge>();
		Label("Greeting", text: "رمضان كريم").gameObject.AddComponent<ArabicFix>();
	}

	static void ScoreScene()
	{
		var score = Add<ScoreManger>("ScoreManger");
		score.Score = Label("Score");
		score.ScoreTxt = score.Score.rectTransform;
		score.TmraAnim = new Animator[3];
		score.Ajma = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			score.TmraAnim[i] = Add<Animator>("Tmra" + (i + 1), x: i * 1.4f - 1.4f, y: 2);
			score.Ajma[i] = Obj("Ajma" + (i + 1), x: i * 1.4f - 1.4f, y: 2, active: false);
		}
		score.RewordedTmraAnim = Add<Animator>("RewordedTmra", x: -2.8f, y: 2, active: false);
		score.RewordedAjma = Obj("RewordedAjma", x: -2.8f, y: 2, active: false);
		score.GameOverPanel = Obj("GameOverPanel", active: false);
		var panel = score.GameOverPanel.transform;
		Add<Animator>("GameOverAnim", panel);
		score.BestScore = Label("BestScore", panel, x: 1.2f);
		score.TwterLogo = Add<Image>("TwterLogo", panel, x: 2.2f);
		score.RewordedButton = Obj("RewordedButton", panel, active: false);
		score.ShareButton = (RectTransform)Obj("ShareButton", panel, y: -2).transform;
		score.HomeButton = (RectTransform)Obj("HomeButton", panel, y: -3).transform;
		var share = Add<ShareImageCanvas>("ShareImageCanvas");
		share.Buttons = new[] { score.ShareButton.gameObject, score.HomeButton.gameObject };
		share.TheBest = Obj("TheBest", active: false);
		share.BestScore = Label("TheBestScore", share.TheBest.transform);
	}

	static void LevelUp()
	{
		var page = Add<SpeedingPage>("SpeedingPage");
		var speeds = Enumerable.Range(1, 4).Select(i => Add<Animator>("Speed" + i, active: false).gameObject).ToArray();
		page.Opj1 = speeds[0];
		page.Opj2 = speeds[1];
		page.Opj3 = speeds[2];
		page.Opj4 = speeds[3];
		var label = Obj("LevelLabel");
		Label("Text", label.transform, "Faster!");
		label.AddComponent<TxtFadeOutAfter>().After = 1;
	}

	static void Input()
	{
		Pause();
		var game = Add<InputManger>("InputManger");
		game.CountDown = CountDown();
		game.Drow = Add<SpriteRenderer>("Drow", y: 10).gameObject;
		game.shader = new Material();
		game.Width = 0.1f;
		game.Suffer = Obj("Suffer");
		game.WinLoseClip = Add<Animator>("WinLoseClip", active: false);
		game.GameLines = new[]
		{
			Line("Across", false, new Vector3(-2, 0), new Vector3(2, 0)),
			Line("Upright", false, new Vector3(0, -3), new Vector3(0, 3)),
			Line("Corner", false, new Vector3(-2, 2), new Vector3(-2, -2), new Vector3(2, -2)),
		};
	}

	static void NmNm()
	{
		Pause();
		var game = Add<NmNmManger>("NmNmManger");
		game.CountDown = CountDown();
		game.Drow = Add<SpriteRenderer>("Drow", y: 10).gameObject;
		game.shader = new Material();
		game.Width = 0.1f;
		game.Hamesh = 0.5f;
		game.Suffer = Obj("Suffer");
		game.WinLoseClip = Add<Animator>("WinLoseClip");
		game.Game1 = Obj("Game1");
		game.Game2 = Obj("Game2");
		game.GameLine = Add<GameLine>("Shape");
		game.GameLine.pointList = new List<Vector3> { new Vector3(-1, -1), new Vector3(1, -1), new Vector3(1, 1), new Vector3(-1, 1) };
	}

	static void Twazon()
	{
		Pause();
		var game = Add<TwazonManger>("TwazonManger");
		game.gameObject.AddComponent<Animator>();
		game.transform.eulerAngles = new Vector3(0, 0, 4);
		game.ReqTime = 6;
		game.CountDown = CountDown();
		game.Shadow = Obj("Shadow", y: -4);
	}

	static void Drinking()
	{
		Pause();
		var game = Add<DrinkingManger>("DrinkingManger");
		game.CountDown = CountDown();
		game.OldAthan = Obj("OldAthan");
		game.Athan = Obj("Athan", active: false);
		game.DrinkAnimator = Add<Animator>("Drinker");
		game.Filler = Add<Animator>("Filler").gameObject;
		game.DrinkFill = Add<Image>("DrinkFill");
	}

	static void Lqma()
	{
		Pause();
		var game = Add<LqmaManger>("LqmaManger");
		game.CountDown = CountDown();
		game.AllTheGame = Obj("AllTheGame");
		game.DayWindow = Obj("DayWindow");
		game.NightWindow = Obj("NightWindow");
		for (int i = 0; i < 5; i++)
			Add<SpriteRenderer>("Lqma" + (i + 1), game.AllTheGame.transform, i - 2, i % 2 * 2 - 2.5f, tag: "Lqma").gameObject.AddComponent<Animator>();
		game.LoseSlap = Obj("LoseSlap", active: false);
		game.WinAnimGrp = Add<Animator>("WinAnimGrp", active: false);
		game.Athan = Obj("Athan", active: false);
		game.AthanOld = Obj("AthanOld");
	}

	static void Fold()
	{
		Pause();
		var game = Add<FoldManger>("FoldManger");
		game.CountDown = CountDown();
		game.AllTheGame = Obj("AllTheGame");
		var levels = new GameObject[3];
		for (int l = 0; l < 3; l++)
		{
			levels[l] = Obj("Level" + (l + 1), game.AllTheGame.transform, active: false);
			for (int i = 0; i < l + 2; i++)
				Add<SmposkFolding>("Smposk" + (i + 1), levels[l].transform, i - 1.5f, tag: "smposk").gameObject.AddComponent<Animator>();
		}
		game.Level1 = levels[0];
		game.Level2 = levels[1];
		game.Level3 = levels[2];
		game.LoseAnimGrp = Add<Animator>("ResultAnim", active: false);
	}

	static void Smposk()
	{
		Pause();
		var game = Add<SmposkManger>("SmposkManger");
		game.CountDown = CountDown();
		game.JbnTxt = Obj("JbnTxt");
		game.LhmaTxt = Obj("LhmaTxt");
		game.AllGame = Obj("AllGame");
		var items = Obj("Items", game.transform);
		for (int i = 0; i < 3; i++)
		{
			var item = Add<SpriteRenderer>("Smposk" + (i + 1), items.transform, i * 1.5f - 1.5f, tag: "smposk").gameObject.AddComponent<smposk>();
			item.jbnSprit = new Sprite { name = "Jbn" };
			item.LhmaSprit = new Sprite { name = "Lhma" };
		}
		game.SmposkLose = Add<Animator>("LoseAnim", Obj("LoseGroup", active: false).transform);
		game.SmposkWin = Obj("SmposkWin", active: false);
		game.WinSmposk = Add<SpriteRenderer>("WinSmposk", game.SmposkWin.transform);
		game.LoseSmposk = Add<SpriteRenderer>("LoseSmposk", game.SmposkLose.transform);
		game.JbnSprite = new Sprite { name = "Jbn" };
	}

	static void Moslsl()
	{
		Pause();
		var game = Add<MoslslManger>("MoslslManger");
		game.CountDown = CountDown();
		game.AngerMan = Add<Image>("AngerMan");
		game.AngerFill = Add<Image>("AngerFill");
		game.TvLight2 = Obj("TvLight2");
		game.TvLight = Add<SpriteRenderer>("TvLight");
		game.TvLight.gameObject.AddComponent<Animator>();
		game.Fade = new Color(0.5f, 0.5f, 0.7f);
		game.LoseClip = Obj("LoseClip", active: false);
		game.WinClip = Obj("WinClip", active: false);
	}

	static void Vemto()
	{
		Pause();
		var game = Add<VemtoManger>("VemtoManger");
		game.CountDown = CountDown();
		game.AllTheGame = Obj("AllTheGame");
		var cup = game.AllTheGame.transform;
		game.StartPos = Obj("StartPos", cup, y: -3).transform;
		game.ReqPos = Obj("ReqPos", cup, y: 0).transform;
		game.MinPos = Obj("MinPos", cup).transform;
		game.MaxPos = Obj("MaxPos", cup).transform;
		game.Vemto = Add<Collider2D>("Vemto", cup, y: -3).transform;
		game.WinRange = 0.2f;
		game.Ice1 = Add<Rigidbody2D>("Ice1", cup, -0.3f, -2);
		game.Ice2 = Add<Rigidbody2D>("Ice2", cup, 0.3f, -2);
		game.Ice1.gameObject.AddComponent<iceFLoating>();
		game.Ice2.gameObject.AddComponent<iceFLoating>();
		game.AseerButtom = Obj("AseerButtom", cup, active: false);
		game.Over1 = Obj("Over1", cup, active: false);
		game.Over2 = Obj("Over2", cup, active: false);
		game.Over2.transform.localScale = new Vector3(1, 0.3f, 1);
		game.Over3 = Obj("Over3", cup, active: false);
		game.Over3.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		game.QzazaAnim = Add<Animator>("Qzaza", cup);
		game.LoseAnimGrp = Add<Animator>("ResultAnim", active: false);
	}
}
