// The game's scenes, built in code with the objects that the scripts find by name or are handed;
// missing art is blank placeholder textures.
using UnityEngine;

public static class Scenes
{
	public static void Build(int scene)
	{
		switch (scene)
		{
			case 0:
				GameObject manager = new GameObject("gameManagerCNTRL");
				manager.AddComponent<gameManager>();
				manager.AddComponent<gameKing>();
				new GameObject("starter").AddComponent<starterScript>();
				Resources.Add("housead", HouseAd("housead", false));
				Resources.Add("housead_more_btn", HouseAd("housead_more_btn", true));
				break;
			case 1:
				new GameObject("scorerT").AddComponent<GUIText>();
				new GameObject("intro").AddComponent<introController>();
				Button("play", 3, false, false);
				Button("continue", 0, true, true);
				Button("quit", 0, true, false);
				new GameObject("ads").AddComponent<ads_inhouse_more>();
				At("UICamera", 0, -10).AddComponent<Camera>();
				Clickable("more_btn", 1180, 80, null).AddComponent<more_games>();
				break;
			case 2:
				new GameObject("loading").AddComponent<loadingBar>();
				break;
			case 3:
				levelSelect select = new GameObject("levelSelect").AddComponent<levelSelect>();
				foreach (var f in typeof(levelSelect).GetFields())
					if (f.FieldType == typeof(Texture2D)) f.SetValue(select, Blank(f.Name));
				break;
			case 4:
				Button("start", 0, true, true);
				break;
			case 6:
			case 7:
				Button("menu", 1, false, false);
				break;
			default:
				if (scene >= 8 && scene <= 27) Level(scene - 7);
				break;
		}
	}

	static void Button(string name, int levelLoad, bool quitOnHit, bool startGameLevel)
	{
		UIFlowController button = new GameObject(name).AddComponent<UIFlowController>();
		button.levelLoad = levelLoad;
		button.quitOnHit = quitOnHit;
		button.startGameLevel = startGameLevel;
	}

	// A house ad prefab: houseadnew sits four levels down, where NGUI puts a widget under its root.
	static GameObject HouseAd(string name, bool moreButton)
	{
		GameObject root = new GameObject(name), widget = root;
		foreach (string level in new[] { "panel", "anchor", "widget", "banner" })
		{
			GameObject child = new GameObject(level);
			child.transform.parent = widget.transform;
			widget = child;
		}
		widget.AddComponent<houseadnew>().tempmat = new Material();
		if (moreButton) Clickable("more_games", 640, 200, root).AddComponent<more_btn>();
		return root;
	}

	// A 100x60 pixel collider that the UICamera's rays can hit.
	static GameObject Clickable(string name, float x, float y, GameObject parent)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = parent ? parent.transform : null;
		g.AddComponent<Collider>().size = new Vector3(100, 60, 1);
		return g;
	}

	static Texture2D Blank(string name)
	{
		return new Texture2D(100, 100, TextureFormat.ARGB32, false) { name = name };
	}

	static GUIText Text(string name, string text)
	{
		GUIText t = new GameObject(name).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	static GameObject At(string name, float x, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, 0, z);
		return g;
	}

	// Levels 2, 5, 8 ... are aggressive, levels 3, 6, 9 ... dual, the others plain.
	static void Level(int level)
	{
		bool aggressive = level % 3 == 2, dual = level % 3 == 0;
		At("Player", 0, 0);
		GameObject escape = At("characterEscape", 0, 160);
		foreach (string name in new[] { "scorer", "gameLost", "timer", "Howto2", "shotVersion", "status" }) Text(name, "");
		Text("killedVersion", "0");
		Text("killedVersionMob", "0");
		GUIText bulletShot = Text("bulletShot", "0"), hitControl = Text("hitControl", "0"), aggresive = Text("aggresivemode", "0");

		levelController controller = new GameObject("levelCNTRL").AddComponent<levelController>();
		controller.platformController = Text("platform", "0");
		controller.aggresivemode = aggresive;
		controller.aggresivemodeOn = aggressive;
		if (dual)
		{
			controller.AnimDualMode = true;
			controller.Animalscount = 2;
			Text("HitControlTextDual", "0");
			Text("counter", "2");
		}

		GameObject gun = new GameObject("gun");
		gun.AddComponent<Gun>();
		for (int i = 0; i < (dual ? 2 : 1); i++)
		{
			string name = i == 0 ? "Animal" : "Animal2";
			GameObject animal = At(name, 0, 100 + 20 * i);
			animal.AddComponent<Animation>();
			animal.AddComponent<Collider>().size = new Vector3(2, 2, 2);
			animalAnimations a = animal.AddComponent<animalAnimations>();
			a.walkAninmation = new AnimationClip { name = "walk" };
			a.runAninmation = new AnimationClip { name = "run" };
			a.attacked = new AnimationClip { name = "attack" };
			a.animSeq = new[] { new AnimationClip { name = "idle" }, new AnimationClip { name = "eat" } };
			a.animRotateAndMove = new[] { At(name + "Point1", -20, 100 + 20 * i), At(name + "Point2", 20, 100 + 20 * i) };
			a.momentTiming = new[] { 150, 150 };
			a.characterEscape = escape;
			a.gunObject = gun;
			a.firedBullet = bulletShot;
			a.hitControlKey = hitControl;
			a.aggresivemode = aggresive;
			a.aggressiveMode = aggressive;
			a.dualmode = dual;
		}

		GameObject joystick = new GameObject("joystick");
		JoystickBackgroundGUI background = joystick.AddComponent<JoystickBackgroundGUI>();
		background.textureTop = joystick;
		background.background.upTexture = Blank("joystickBackground");
		background.location.anchorPoint = TextureAnchor.Point.BottomLeft;
		background.noGuiStyle = new GUIStyle();

		GameObject bar = At("boundbar", -10, 100);
		Collider trigger = bar.AddComponent<Collider>();
		trigger.size = new Vector3(1, 10, 60);
		trigger.isTrigger = true;
		bar.AddComponent<boundbar>();
	}
}
