/*
 * The host's part, which Unity plays in the game: it builds the level menu and one level as their
 * scenes would, from the game's own components with their fields filled as the Inspector would, and
 * runs frames through the engine stand-in, giving input and the physics' triggers.
 */
using System;
using UnityEngine;

/// <summary>
/// Main needs Menu and Level each built into an empty scene: both only add objects, and the
/// Engine.Clear between them keeps the menu's objects out of the level's frames.
/// </summary>
public static class Program
{
	static readonly Texture2D blank = new Texture2D(200, 200);

	public static void Main()
	{
		Menu();
		// The first frame gives every new component Awake, then Start, then the frame's other
		// messages; before it, no script has set itself up.
		Engine.Frame(0.02f);
		// Calls OnMouseUp on each component of the first active object named START that has the
		// method, as Unity does for a click released on it.
		GameObject.Find("START").SendMessage("OnMouseUp");
		Console.WriteLine("START loaded " + Application.loadedLevelName);

		// Drops every object and coroutine as a level load would; saved PlayerPrefs values and the
		// scripts' static fields stay, and the final prints read them.
		Engine.Clear();
		CarControl2 car = Level();
		Input.axes["Horizontal"] = 1;
		for (int frame = 1; frame <= 250; frame++)
		{
			// The wheels, 0.3 in radius, roll the car at the motor's speed.
			HingeJoint wheel = car.LeftWheel.hingeJoint;
			// With no physics solver, the host sets the velocity itself: the motor's target in
			// degrees a second, negated, turned to radians and multiplied by the radius. A target
			// of -600 gives 600 × π/180 × 0.3 ≈ 3.14 units a second along x; with the motor off
			// the car stands still.
			car.rigidbody.velocity = new Vector3(wheel.useMotor ? -wheel.motor.targetVelocity * (float)Math.PI / 180 * 0.3f : 0, 0, 0);
			// Each trigger goes in before that frame runs, as Unity's physics step comes before
			// Update; at timeScale 1 that is 0.48, 0.98, 1.48 and 2.98 seconds in.
			if (frame == 25) Pass(car, "start");
			if (frame == 50) Pass(car, "Coin5");
			if (frame == 75) Pass(car, "fuel");
			if (frame == 150) Pass(car, "finish");
			Engine.Frame(0.02f);
		}
		Console.WriteLine("Run coins: " + CarControl2.coincounter);
		Console.WriteLine("Saved coins: " + PlayerPrefs.GetInt("coins"));
		// The key joins level and scene: level 1 with scene 2 reads besttime_1_2.
		Console.WriteLine("Best time of level " + GallaryLevel.cur_level + ", scene " + GallaryScene.cur_scene + ": " + PlayerPrefs.GetInt("besttime_" + GallaryLevel.cur_level + "_" + GallaryScene.cur_scene) + " s");
		Console.WriteLine("level1_" + GallaryLevel.cur_level + " unlocked: " + PlayerPrefs.GetInt("level1_" + GallaryLevel.cur_level));
	}

	public static void Menu()
	{
		GameObject music = new GameObject("MainMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<MainMenu_Music>();
		MenuMusic musicButton = Add<MenuMusic>("MUSIC");
		musicButton.menuSound = Add<GUITexture>("music icon");
		musicButton.Sound_tex_on = musicButton.Sound_tex_off = new[] { blank };
		MenuSound soundButton = Add<MenuSound>("SOUND");
		soundButton.menuSound = Add<GUITexture>("sound icon");
		soundButton.Sound_tex_on = soundButton.Sound_tex_off = new[] { blank };
		GallaryScene scenes = Add<GallaryScene>("SCENE_NEXT");
		scenes.scene_gallery = Add<GUITexture>("scene picture");
		scenes.scene_texture = Add<GUITexture>("scene next");
		scenes.lock_texture = Add<GUITexture>("scene lock");
		scenes.buy_texture = Add<GUITexture>("scene buy");
		scenes.coins = Add<GUIText>("coins");
		scenes.scene_coins = Add<GUIText>("scene price");
		// One array of four serves both scene fields, so a write through either shows in the
		// other; the level fields share one array of six the same way.
		scenes.scene_tex = scenes.scene_tex2d = new[] { blank, blank, blank, blank };
		GallaryLevel levels = Add<GallaryLevel>("LEVEL_NEXT");
		levels.level_gallery = Add<GUITexture>("level picture");
		levels.level_texture = Add<GUITexture>("level next");
		levels.lock_texture = Add<GUITexture>("level lock");
		levels.coins = scenes.coins;
		levels.level_tex = levels.level_tex1 = levels.level_tex2d = new[] { blank, blank, blank, blank, blank, blank };
		MainMenuButtons start = Add<MainMenuButtons>("START");
		start.menu = MainMenu.START;
		start.car_texture = Add<GUITexture>("start");
		start.car_tex2d = new[] { blank, blank };
	}

	public static CarControl2 Level()
	{
		GameObject music = new GameObject("GameMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<GameMusic>();
		CarControl2 car = Add<CarControl2>("car");
		// The body and audio source go on the car's own object because Component.rigidbody and
		// audio look only there.
		car.gameObject.AddComponent<Rigidbody>();
		car.gameObject.AddComponent<AudioSource>();
		car.car = car.transform;
		car.ccamera = new GameObject("camera").transform;
		car.LeftWheel = Add<HingeJoint>("left wheel").gameObject;
		car.RightWheel = Add<HingeJoint>("right wheel").gameObject;
		car.lvlcoins = Add<GUIText>("coins");
		car.lvlcurrenttime = Add<GUIText>("time");
		car.lvlbesttime = Add<GUIText>("best time");
		car.lvltotalcoins = Add<GUIText>("summary coins");
		car.lvlcurrenttime1 = Add<GUIText>("summary time");
		car.lvlbesttime1 = Add<GUIText>("summary best time");
		car.guibar = Add<GUITexture>("fuel bar");
		car.pause_texture = Add<GUITexture>("pause");
		car.lvlcomplete_menu = Menu("level complete menu");
		car.gameover_menu = Menu("game over menu");
		car.pause_menu = Menu("pause menu");
		car.gamesummary = Menu("summary");
		// The summary script sits on an inactive object, so frames skip it: no Awake, Start or
		// OnGUI until something activates it.
		GameOverSumary summary = car.gamesummary.AddComponent<GameOverSumary>();
		summary.style = new GUIStyle();
		Speedo2 speedo = Add<Speedo2>("speedometer");
		speedo.dialTex = speedo.needleTex = blank;
		speedo.topSpeed = 20;
		speedo.stopAngle = -90;
		speedo.topSpeedAngle = 90;
		return car;
	}

	static GameObject Menu(string name)
	{
		GameObject menu = new GameObject(name);
		menu.active = false;
		return menu;
	}

	// The physics' trigger as the car passes an object of that tag.
	public static GameObject Pass(CarControl2 car, string tag)
	{
		// The object stays in the scene at the origin with a unit box collider, so later
		// Physics.Raycast calls count it.
		GameObject thing = new GameObject(tag);
		thing.tag = tag;
		car.gameObject.SendMessage("OnTriggerEnter", thing.AddComponent<Collider>());
		return thing;
	}

	public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
}
