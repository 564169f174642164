/*
 * Builds one playable level with Program.Level and checks CarControl2 against axis and button
 * input, touches, trigger tags sent through Program.Pass, collisions and frames. The areas covered
 * are driving and boosting, coin and fuel pickups, timing, finishing, game over, pausing and the
 * game-over summary drawing. The constructor saves what the level reads at start. Most tests run
 * one frame first so start-up code runs, then feed events, so each time checked equals frame
 * length times frame count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A level as the example builds it: level 2 of scene 1, best time 01:15, music and sound on.
public class LevelTests : Host
{
	readonly CarControl2 car;
	readonly AudioSource music;

	public LevelTests()
	{
		MenuMusic.is_Music_On = true;
		MenuSound.is_Sound_On = true;
		GallaryLevel.cur_level = 2;
		GallaryScene.cur_scene = 1;
		// 75 seconds is shown as 01:15.
		PlayerPrefs.SetInt("besttime_2_1", 75);
		PlayerPrefs.SetInt("coins", 100);
		car = Program.Level();
		// The played lists of the car's AudioSource are compared with these clip objects by
		// reference.
		car.Coins_Sound = new AudioClip();
		car.Speedbooster_Sound = new AudioClip();
		music = GameObject.Find("GameMusic").transform.audio;
	}

	[Fact]
	public void StartResetsTheRunShowsTheTimesAndPlaysTheMusic()
	{
		// coincounter is static; the first frame clears the leftover 7.
		CarControl2.coincounter = 7;
		Engine.Frame(0.02f);
		Assert.Equal(0, CarControl2.coincounter);
		Assert.Equal("00:00", car.lvlcurrenttime.text);
		Assert.Equal("01:15", car.lvlbesttime.text);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheAxisTimesTheBoosterDrivesBothWheelsAndTheBody()
	{
		// With the axis at 1 and booster 2.5, the wheel target velocity is -1000 × 2.5 = -2500 and
		// the body's angular z becomes -(1000 + 2500) × 0.02 = -70. Once the axis is released, the
		// motors are off and the booster reads 2.
		Input.axes["Horizontal"] = 1;
		Engine.Frame(0.02f);
		CarControl2.speedbooster = 2.5f;
		Engine.Frame(0.02f);
		Assert.True(car.LeftWheel.hingeJoint.useMotor && car.RightWheel.hingeJoint.useMotor);
		Assert.Equal(-2500, car.RightWheel.hingeJoint.motor.targetVelocity);
		Assert.Equal(-(1000 + 2500) * 0.02f, car.rigidbody.angularVelocity.z, 3);
		Input.axes.Clear();
		Engine.Frame(0.02f);
		Assert.False(car.LeftWheel.hingeJoint.useMotor);
		Assert.Equal(2, CarControl2.speedbooster);
	}

	[Fact]
	public void Fire1RightsACarTiltedBeyondTenDegrees()
	{
		// While Fire1 is held, a tilt of 5 degrees leaves the spin at 0, but 20 degrees sets
		// angular z to -8000.
		Input.buttons.Add("Fire1");
		car.transform.eulerAngles = new Vector3(0, 0, 5);
		Engine.Frame(0.02f);
		Assert.Equal(0, car.rigidbody.angularVelocity.z);
		car.transform.eulerAngles = new Vector3(0, 0, 20);
		Engine.Frame(0.02f);
		Assert.Equal(-8000, car.rigidbody.angularVelocity.z);
	}

	[Fact]
	public void UpdateShowsSpeedTimeAndCoinsShrinksTheFuelAndTheCameraFollows()
	{
		// An x velocity of -10 reads as speed 10. After start, 60 frames of 0.02 s make 1.2 s,
		// shown as 00:01. The fuel bar loses 0.00005 per frame, from 0.12 to 0.117. The camera
		// sits 5 units ahead of the car in x.
		Engine.Frame(0.02f);
		car.rigidbody.velocity = new Vector3(-10, 0, 0);
		Program.Pass(car, "start");
		Program.Pass(car, "Coin5");
		Frames(60);
		Assert.Equal(10, CarControl2.speed);
		Assert.Equal("00:01", car.lvlcurrenttime.text);
		Assert.Equal("5", car.lvlcoins.text);
		Assert.Equal(0.12f - 60 * 0.00005f, car.guibar.transform.localScale.x, 5);
		Assert.Equal(car.transform.position.x + 5, car.ccamera.position.x, 3);
	}

	[Theory]
	[InlineData(600, -2000)]
	[InlineData(200, 2000)]
	public void OnMobileAHeldTouchOnTheRightOrLeftHalfDrives(float x, float target)
	{
		// A touch that began inside the pedal area shows the pressed pedal. A held touch at x 600
		// of 800 drives at -2000 and one at x 200 at 2000. Ending the touch restores idle, and the
		// motors are off after one more frame.
		Application.platform = RuntimePlatform.Android;
		CarSpeedControl pedals = Add<CarSpeedControl>("pedals");
		pedals.car = car;
		pedals.padel_guitexture = Add<GUITexture>("pedal");
		pedals.touch_guitexture = Button("pedal area");
		pedals.level_tex2d = pair;
		TouchFrame(TouchPhase.Began);
		Assert.Same(pressed, pedals.padel_guitexture.texture);
		Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(x, 50) } };
		Frames(2);
		Assert.Equal(target, car.LeftWheel.hingeJoint.motor.targetVelocity);
		TouchFrame(TouchPhase.Ended);
		Assert.Same(idle, pedals.padel_guitexture.texture);
		Engine.Frame(0.02f);
		Assert.False(car.LeftWheel.hingeJoint.useMotor);
	}

	[Theory]
	[InlineData("Coin", 1)]
	[InlineData("Coin5", 5)]
	[InlineData("Coin10", 10)]
	[InlineData("Coin20", 20)]
	public void CoinsAddTheirValueWithTheirSoundAndGo(string tag, int value)
	{
		// Each coin tag adds its value, plays Coins_Sound once and leaves no object with that tag.
		Engine.Frame(0.02f);
		Program.Pass(car, tag);
		Assert.Equal(value, CarControl2.coincounter);
		Assert.Equal(new[] { car.Coins_Sound }, car.audio.played);
		Assert.Null(GameObject.Find(tag));
	}

	[Fact]
	public void CoinsAreSilentWithSoundOffAndCountOnCollisionToo()
	{
		// With sound off, the coin trigger and an OnCollisionEnter with a Coin-tagged collider
		// each count, giving 2, and nothing plays.
		MenuSound.is_Sound_On = false;
		Engine.Frame(0.02f);
		Program.Pass(car, "Coin");
		GameObject coin = new GameObject("coin");
		coin.tag = "Coin";
		car.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = coin.AddComponent<Collider>() });
		Assert.Equal(2, CarControl2.coincounter);
		Assert.Empty(car.audio.played);
		Assert.Null(GameObject.Find("coin"));
	}

	[Fact]
	public void FuelRaisesTheBoosterUpToThreeAndRefillsTheBar()
	{
		// Ten driving frames drain the bar below 0.12. Five fuel pickups hold the booster at 3,
		// the first sound played is Speedbooster_Sound, and the next frame sets the bar's scale
		// and x position to 0.12.
		Input.axes["Horizontal"] = 1;
		Engine.Frame(0.02f);
		car.rigidbody.velocity = new Vector3(10, 0, 0);
		Frames(10);
		Assert.True(car.guibar.transform.localScale.x < 0.12f);
		for (int can = 0; can < 5; can++) Program.Pass(car, "fuel");
		Assert.Equal(3, CarControl2.speedbooster);
		Assert.Equal(car.Speedbooster_Sound, car.audio.played[0]);
		Engine.Frame(0.02f);
		Assert.Equal(0.12f, car.guibar.transform.localScale.x);
		Assert.Equal(0.12f, car.guibar.transform.position.x);
	}

	/// <summary>
	/// Plays a run in scene 1: the start trigger, a 10-coin pickup, seconds × 2 frames of 0.5 s,
	/// the finish trigger, then three more 0.5 s frames before the caller checks the result.
	/// </summary>
	void Finish(int seconds)
	{
		PlayerPrefs.SetInt("scene_1", 1);
		PlayerPrefs.SetInt("scene", 1);
		Engine.Frame(0.02f);
		Program.Pass(car, "start");
		Program.Pass(car, "Coin10");
		Frames(seconds * 2, 0.5f);
		Program.Pass(car, "finish");
		Frames(3, 0.5f);
	}

	[Fact]
	public void FinishingSavesTheCoinsAndBestTimeUnlocksTheNextLevelAndShowsTheMenu()
	{
		// The 50 s run beats the saved 75 s. It saves 100 + 10 = 110 coins, stores 50 as the best
		// time and unlocks level2_2, while the summary still shows the old best of 01:15. Time
		// stops, but the music keeps playing.
		Finish(50);
		Assert.Equal(110, PlayerPrefs.GetInt("coins"));
		Assert.Equal("10", car.lvltotalcoins.text);
		Assert.Equal("00:50", car.lvlcurrenttime1.text);
		Assert.Equal("01:15", car.lvlbesttime1.text);
		Assert.Equal(50, PlayerPrefs.GetInt("besttime_2_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("level2_2"));
		Assert.True(car.lvlcomplete_menu.active && car.gamesummary.active);
		Assert.False(car.pause_texture.active);
		Assert.Equal(0, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.NotNull(GameObject.Find("StartApp ad"));
		Assert.Contains("HelloLB shown", log.ToString());
	}

	[Theory]
	[InlineData(0, 50)]
	[InlineData(40, 40)]
	public void BestTimeIsKeptUnlessTheRunIsFirstOrFaster(int saved, int kept)
	{
		PlayerPrefs.SetInt("besttime_2_1", saved);
		Finish(50);
		Assert.Equal(kept, PlayerPrefs.GetInt("besttime_2_1"));
	}

	[Fact]
	public void LvlCompleteFinishesWhenThePlayerCarEntersAndSavesTheNextLevel()
	{
		// The finish line ignores an untagged collider. Once the collider is tagged playercar, it
		// saves level_3 and shows its window and the car's complete menu, and the coins stay at
		// 100.
		LvlComplete finish = Add<LvlComplete>("finish line");
		finish.Complete = car;
		finish.lvlcomplete_guiwindow = new GameObject("window");
		finish.lvlcomplete_guiwindow.active = false;
		Engine.Frame(0.02f);
		GameObject player = new GameObject("player");
		Collider playerCollider = player.AddComponent<Collider>();
		finish.gameObject.SendMessage("OnTriggerEnter", playerCollider);
		Assert.False(finish.lvlcomplete_guiwindow.active);
		player.tag = "playercar";
		finish.gameObject.SendMessage("OnTriggerEnter", playerCollider);
		Frames(3, 0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("level_3"));
		Assert.True(finish.lvlcomplete_guiwindow.active && car.lvlcomplete_menu.active);
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
	}

	[Theory]
	[InlineData("gameover")]
	[InlineData("jamp")]
	[InlineData("ring")]
	[InlineData("brigde")]
	[InlineData("2_1Track")]
	public void GameOverComesOncePerRunAndSavesTheCoins(string tag)
	{
		// Each tag ends the run. A further gameover adds nothing, so the coins are saved once as
		// 100 + 5 = 105.
		Engine.Frame(0.02f);
		Program.Pass(car, "Coin5");
		Engine.Frame(0.02f);
		Program.Pass(car, tag);
		Program.Pass(car, "gameover");
		Frames(30);
		Assert.Equal(105, PlayerPrefs.GetInt("coins"));
		Assert.Equal("5", car.lvltotalcoins.text);
		Assert.True(car.gameover_menu.active && car.gamesummary.active);
		Assert.False(car.pause_texture.active);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HittingTheTrackEndsTheRun()
	{
		Engine.Frame(0.02f);
		// A collision with an object named 2_1Track, which has no tag set, also ends the run.
		car.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = new GameObject("2_1Track").AddComponent<Collider>() });
		Frames(30);
		Assert.True(car.gameover_menu.active);
	}

	[Fact]
	public void ACarOnItsRoofOnTheGroundEndsTheRun()
	{
		// With the car at z rotation 180, ground at y -3 does not end the run within 30 frames,
		// but ground at y -1 does.
		GameObject ground = new GameObject("ground");
		ground.AddComponent<Collider>();
		ground.transform.localScale = new Vector3(10, 1, 1);
		ground.transform.position = new Vector3(0, -3, 0);
		car.transform.eulerAngles = new Vector3(0, 0, 180);
		Frames(30);
		Assert.False(car.gameover_menu.active);
		ground.transform.position = new Vector3(0, -1, 0);
		Frames(30);
		Assert.True(car.gameover_menu.active);
	}

	/// <summary>
	/// Adds a Pause_Menu with an AudioSource to an existing level object, giving it its own button
	/// texture and the level's pause texture and pause menu.
	/// </summary>
	Pause_Menu PauseButton(PauseMenu menu, GameObject holder)
	{
		Pause_Menu button = holder.AddComponent<Pause_Menu>();
		holder.AddComponent<AudioSource>();
		button.menu = menu;
		button.car_texture = Button(menu.ToString());
		button.car_tex2d = pair;
		button.pause_texture = car.pause_texture;
		button.pause_menu = car.pause_menu;
		return button;
	}

	[Fact]
	public void PauseStopsTheGameAndResumeRestartsIt()
	{
		// Escape logs an interstitial, stops the music, hides the pause texture, shows the menu
		// and sets time scale 0; resume undoes all of that and logs the banner as hidden. A touch
		// ending on the pause button pauses again. With sound off, Escape then returns time scale
		// to 1 while the music stays stopped.
		PauseButton(PauseMenu.PAUSE, car.pause_texture.gameObject);
		Pause_Menu resume = PauseButton(PauseMenu.RESUME, car.pause_menu);
		Engine.Frame(0.02f);
		Input.down.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Contains("Heyzap interstitial shown", log.ToString());
		Assert.False(music.isPlaying || car.pause_texture.active);
		Assert.True(car.pause_menu.active);
		Assert.Equal(0, Time.timeScale);
		Press(resume);
		Assert.Contains("banner hidden", log.ToString());
		Assert.True(music.isPlaying && car.pause_texture.active);
		Assert.False(car.pause_menu.active);
		Assert.Equal(1, Time.timeScale);
		TouchFrame(TouchPhase.Ended);
		Assert.Equal(0, Time.timeScale);
		MenuSound.is_Sound_On = false;
		Input.down.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void GameOverSummaryDrawsTheDistanceDrivenAndTheCoins()
	{
		// Twelve frames of 0.25 s at speed 10 cover 10 × 12 × 0.25 = 30 m, and the summary draws
		// this with the 20 coins in size-25 black text.
		Engine.Frame(0.25f);
		car.rigidbody.velocity = new Vector3(10, 0, 0);
		Frames(12, 0.25f);
		car.rigidbody.velocity = new Vector3(0, 0, 0);
		Program.Pass(car, "Coin20");
		Program.Pass(car, "gameover");
		Frames(3, 0.25f);
		Assert.Equal(new[] { "Game Over Sumary", "Distance : 30m", "Coins : 20", "Touch to Start" }, GUI.drawn.Select(d => d.text).Where(text => text != null));
		GameOverSumary summary = (GameOverSumary)car.gamesummary.transform.GetComponent(typeof(GameOverSumary));
		Assert.Equal(25, summary.style.fontSize);
		Assert.Equal(Color.black, summary.style.normal.textColor);
	}
}
