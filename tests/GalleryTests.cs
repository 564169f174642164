/*
 * Drives the car, scene and level gallery buttons through presses and frames, and checks the
 * coins, ownership flags and selections they save in PlayerPrefs and which of the shared lock,
 * buy, price and next objects they show. Each test first sets a static selection index and any
 * saved values, then builds its buttons with Car, Scene or Level. Most tests then run one frame so
 * the buttons' start-up code runs before any Press. Host's per-test reset clears the engine and
 * PlayerPrefs but not these static indices, so the tests assign them themselves.
 */
using UnityEngine;
using Xunit;

// The buttons of a gallery share its picture, lock, buy, price and next objects, as in the scene.
public class GalleryTests : Host
{
	readonly GUITexture picture, lockTexture, buy, next, nextDisabled;
	readonly GUIText coins, price;
	/// <summary>
	/// Four distinct textures that are compared only by reference with Assert.Same; for the car and
	/// scene galleries, entry n is the picture expected for item n.
	/// </summary>
	readonly Texture2D[] pictures = { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };

	public GalleryTests()
	{
		// Each test gets a MainMusic object carrying an AudioSource and MainMenu_Music before any
		// gallery button is added.
		GameObject music = new GameObject("MainMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<MainMenu_Music>();
		picture = Add<GUITexture>("picture");
		lockTexture = Add<GUITexture>("lock");
		buy = Add<GUITexture>("buy");
		next = Add<GUITexture>("next");
		nextDisabled = Add<GUITexture>("next disabled");
		coins = Add<GUIText>("coins");
		price = Add<GUIText>("price");
	}

	/// <summary>
	/// Adds a car-gallery button of the given kind wired to the shared display objects. Each button
	/// gets its own lower-left 100-by-100 button texture from Button, plus the idle/pressed pair.
	/// </summary>
	GallaryCar Car(CAR_GALLARY kind)
	{
		GallaryCar button = Add<GallaryCar>(kind.ToString());
		button.cargallary = kind;
		button.car_gallery = picture;
		button.car_tex = pictures;
		button.car_tex2d = pair;
		button.car_texture = Button("button");
		button.lock_texture = lockTexture;
		button.buy_texture = buy;
		button.next_texture = next;
		button.next_texture_dis = nextDisabled;
		button.coins = coins;
		button.car_coins = price;
		return button;
	}

	/// <summary>
	/// A locked item shows the lock, the buy button, the price and the disabled next. An unlocked
	/// one shows only the enabled next, so the two next textures are checked as opposites.
	/// </summary>
	void AssertLocked(bool locked)
	{
		Assert.Equal(locked, lockTexture.active);
		Assert.Equal(locked, buy.active);
		Assert.Equal(locked, price.active);
		Assert.Equal(locked, nextDisabled.active);
		Assert.Equal(!locked, next.active);
	}

	[Fact]
	public void CarGalleryStepsThroughTheCarsAndBuysALockedOne()
	{
		// 12000 coins cover car 1's price of 10000 and leave 2000, the amount checked after the
		// buy.
		PlayerPrefs.SetInt("coins", 12000);
		GallaryCar.cur_car = 2;
		GallaryCar nextButton = Car(CAR_GALLARY.CAR_NEXT), previousButton = Car(CAR_GALLARY.CAR_PREV), buyButton = Car(CAR_GALLARY.CAR_BUY);
		// The start-up frame moves cur_car from 2 to 0, marks car 0 as owned (car_0 = 1), hides
		// the lock, buy and price, and shows the saved coin count.
		Engine.Frame(0.02f);
		Assert.Equal(0, GallaryCar.cur_car);
		Assert.Equal(1, PlayerPrefs.GetInt("car_0"));
		Assert.False(lockTexture.active || buy.active || price.active);
		Assert.Equal("12000", coins.text);
		Press(nextButton);
		Assert.Equal(1, GallaryCar.cur_car);
		Assert.Same(pictures[1], picture.texture);
		AssertLocked(true);
		// Buying car 1 saves car_1 and selects it as car. The coins label reads 12000 - 10000 =
		// 2000 once the next frame has run.
		Press(buyButton);
		Engine.Frame(0.02f);
		Assert.Equal("2000", coins.text);
		Assert.Equal(1, PlayerPrefs.GetInt("car_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		AssertLocked(false);
		// Car 0 is owned, so stepping back saves it as car. Two steps forward land on car 2, which
		// is locked, and the saved selection goes back only to car 1.
		Press(previousButton);
		Assert.Equal(0, PlayerPrefs.GetInt("car"));
		Press(nextButton);
		Press(nextButton);
		Assert.Equal(2, GallaryCar.cur_car);
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		AssertLocked(true);
		// On Android, releasing Escape during a frame loads MenuScene.
		Application.platform = RuntimePlatform.Android;
		Input.up.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 10000)]
	[InlineData(2, 10000)]
	[InlineData(3, 30000)]
	public void EachCarHasItsPriceAndTooFewCoinsBuyNothing(int car, int cost)
	{
		// One coin short of the price, the press changes neither the ownership flag nor the
		// balance. With exactly the price, for example 30000 for car 3, the balance drops to 0.
		PlayerPrefs.SetInt("coins", cost - 1);
		GallaryCar.cur_car = car;
		GallaryCar buyButton = Car(CAR_GALLARY.CAR_BUY);
		Press(buyButton);
		Assert.Equal(0, PlayerPrefs.GetInt("car_" + car));
		Assert.Equal(cost - 1, PlayerPrefs.GetInt("coins"));
		PlayerPrefs.SetInt("coins", cost);
		Press(buyButton);
		Assert.Equal(1, PlayerPrefs.GetInt("car_" + car));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void GalleriesStopAtTheirEnds()
	{
		// Next at the last car (3) and previous at the first (0) leave the index where it was. No
		// start-up frame runs here, and neither press sets a picture.
		GallaryCar.cur_car = 3;
		Press(Car(CAR_GALLARY.CAR_NEXT));
		Assert.Equal(3, GallaryCar.cur_car);
		GallaryCar.cur_car = 0;
		Press(Car(CAR_GALLARY.CAR_PREV));
		Assert.Equal(0, GallaryCar.cur_car);
		Assert.Null(picture.texture);
	}

	/// <summary>
	/// Adds a scene-gallery button, wired like Car but with the scene fields.
	/// </summary>
	GallaryScene Scene(SCENE_GALLARY kind)
	{
		GallaryScene button = Add<GallaryScene>(kind.ToString());
		button.scenegallary = kind;
		button.scene_gallery = picture;
		button.scene_tex = pictures;
		button.scene_tex2d = pair;
		button.scene_texture = Button("button");
		button.lock_texture = lockTexture;
		button.buy_texture = buy;
		button.next_texture = next;
		button.next_texture_dis = nextDisabled;
		button.coins = coins;
		button.scene_coins = price;
		return button;
	}

	[Fact]
	public void SceneGalleryStepsThroughTheScenesAndBuysALockedOne()
	{
		// 25000 coins buy scene 2 at 20000 and leave 5000. The start-up frame moves cur_scene from
		// 3 to 0 and marks scene_0 as owned.
		PlayerPrefs.SetInt("coins", 25000);
		GallaryScene.cur_scene = 3;
		GallaryScene nextButton = Scene(SCENE_GALLARY.SCENE_NEXT), previousButton = Scene(SCENE_GALLARY.SCENE_PREV), buyButton = Scene(SCENE_GALLARY.SCENE_BUY);
		Engine.Frame(0.02f);
		Assert.Equal(0, GallaryScene.cur_scene);
		Assert.Equal(1, PlayerPrefs.GetInt("scene_0"));
		Assert.False(lockTexture.active || buy.active || price.active);
		Assert.Equal("25000", coins.text);
		Press(nextButton);
		Assert.Same(pictures[1], picture.texture);
		AssertLocked(true);
		// At scene 2 the lock and price are hidden, yet buy is still pressed there: it saves
		// scene_2 and takes 20000, after which buy is hidden as well.
		Press(nextButton);
		Assert.False(lockTexture.active || price.active);
		Press(buyButton);
		Assert.Equal(1, PlayerPrefs.GetInt("scene_2"));
		Assert.Equal(5000, PlayerPrefs.GetInt("coins"));
		Assert.False(buy.active);
		// Scene 1 is still locked, so stepping back to it keeps the saved scene at 2. Forward
		// again saves 2, and two steps back save the owned scene 0.
		Press(previousButton);
		Assert.Equal(2, PlayerPrefs.GetInt("scene"));
		AssertLocked(true);
		Press(nextButton);
		Assert.Equal(2, PlayerPrefs.GetInt("scene"));
		Press(previousButton);
		Press(previousButton);
		Assert.Equal(0, PlayerPrefs.GetInt("scene"));
		Assert.False(lockTexture.active || price.active);
	}

	[Theory]
	[InlineData(1, 10000)]
	[InlineData(2, 20000)]
	[InlineData(3, 30000)]
	public void EachSceneHasItsPriceAndTooFewCoinsBuyNothing(int scene, int cost)
	{
		// Scene prices match the car prices except at scene 2, which costs 20000 against 10000 for
		// car 2.
		PlayerPrefs.SetInt("coins", cost - 1);
		GallaryScene.cur_scene = scene;
		GallaryScene buyButton = Scene(SCENE_GALLARY.SCENE_BUY);
		Press(buyButton);
		Assert.Equal(0, PlayerPrefs.GetInt("scene_" + scene));
		PlayerPrefs.SetInt("coins", cost);
		Press(buyButton);
		Assert.Equal(1, PlayerPrefs.GetInt("scene_" + scene));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	/// <summary>
	/// level_tex and level_tex1 begin with pictures 0–1 and 2–3, so the picture shown reveals which
	/// table was read: scene 0 uses level_tex and scene 1 uses level_tex1. start_texture and
	/// start_texture_dis reuse next and nextDisabled, so AssertLocked-style checks apply.
	/// </summary>
	GallaryLevel Level(LEVEL_GALLARY kind)
	{
		GallaryLevel button = Add<GallaryLevel>(kind.ToString());
		button.levelgallary = kind;
		button.level_gallery = picture;
		button.level_tex = new[] { pictures[0], pictures[1], idle, idle, idle, idle };
		button.level_tex1 = new[] { pictures[2], pictures[3], pressed, pressed, pressed, pressed };
		button.level_tex2d = pair;
		button.level_texture = Button("button");
		button.lock_texture = lockTexture;
		button.start_texture = next;
		button.start_texture_dis = nextDisabled;
		button.coins = coins;
		return button;
	}

	[Theory]
	[InlineData(0, "level1_")]
	[InlineData(1, "level2_")]
	public void LevelGalleryShowsTheSavedScenesLevelsAndTheirLocks(int scene, string key)
	{
		// Scene 0 uses level1_ keys and scene 1 uses level2_ keys. The start-up frame moves
		// cur_level from 3 to 0 and saves level 0 of the saved scene as unlocked.
		PlayerPrefs.SetInt("scene_" + scene, 1);
		PlayerPrefs.SetInt("scene", scene);
		GallaryLevel.cur_level = 3;
		GallaryLevel nextButton = Level(LEVEL_GALLARY.LEVEL_NEXT), previousButton = Level(LEVEL_GALLARY.LEVEL_PREV);
		Engine.Frame(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt(key + "0"));
		Assert.Equal(0, GallaryLevel.cur_level);
		Assert.Same(pictures[2 * scene], picture.texture);
		Assert.False(lockTexture.active);
		Press(nextButton);
		Assert.Equal(1, GallaryLevel.cur_level);
		Assert.Same(pictures[2 * scene + 1], picture.texture);
		Assert.True(lockTexture.active && nextDisabled.active);
		Assert.False(next.active);
		// The test saves level 1 as unlocked, then steps back and forward so that level 1 is shown
		// again. It now shows unlocked, and lvlno reads 1.
		PlayerPrefs.SetInt(key + "1", 1);
		Press(previousButton);
		Press(nextButton);
		Assert.False(lockTexture.active || nextDisabled.active);
		Assert.True(next.active);
		Assert.Equal(1, GallaryLevel.lvlno);
	}

	[Fact]
	public void LevelNumberStaysWithinZeroToFive()
	{
		// lvlno is set straight to its bounds: previous at 0 and next at 5 leave it unchanged.
		PlayerPrefs.SetInt("scene_0", 1);
		PlayerPrefs.SetInt("level1_1", 1);
		GallaryLevel nextButton = Level(LEVEL_GALLARY.LEVEL_NEXT), previousButton = Level(LEVEL_GALLARY.LEVEL_PREV);
		Engine.Frame(0.02f);
		Press(nextButton);
		GallaryLevel.lvlno = 0;
		Press(previousButton);
		Assert.Equal(0, GallaryLevel.lvlno);
		GallaryLevel.lvlno = 5;
		Press(nextButton);
		Assert.Equal(5, GallaryLevel.lvlno);
	}
}
