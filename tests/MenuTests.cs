/*
 * Checks the main-menu buttons for each MainMenu kind, the music and sound switches, and the audio
 * message receivers, through presses, touches and frames. A scene load shows in
 * Application.loadedLevelName, which Host resets to null. Ad calls and opened pages show as lines
 * in the captured console log. The level buttons combine the saved scene with the static
 * GallaryScene and GallaryLevel indices to choose a level name, and they write the chosen level
 * number back to cur_level.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
	/// <summary>
	/// Builds a menu button of the given kind with its own AudioSource, the lower-left 100-by-100
	/// texture, the idle/pressed pair and a press sound.
	/// </summary>
	static MainMenuButtons MenuButton(MainMenu menu)
	{
		MainMenuButtons button = Add<MainMenuButtons>(menu.ToString());
		button.gameObject.AddComponent<AudioSource>();
		button.menu = menu;
		button.car_texture = Button("button");
		button.car_tex2d = pair;
		button.Sound = new AudioClip();
		return button;
	}

	[Theory]
	[InlineData(MainMenu.NEXT, "Menu_Level")]
	[InlineData(MainMenu.LEVEL, "Menu_Level")]
	[InlineData(MainMenu.VEHICLE, "Menu_Vehicle")]
	[InlineData(MainMenu.BACK, "Menu_Scene")]
	[InlineData(MainMenu.MAINMENU, "Menu_Scene")]
	public void MenuButtonShowsTheBannerAndLoadsItsScene(MainMenu menu, string scene)
	{
		// Navigation presses log the banner as shown. NEXT and LEVEL share Menu_Level, and BACK
		// and MAINMENU share Menu_Scene.
		MainMenuButtons button = MenuButton(menu);
		Engine.Frame(0.02f);
		Press(button);
		Assert.Contains("banner shown", log.ToString());
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void MoreOpensTheStorePage()
	{
		Press(MenuButton(MainMenu.MORE));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Developer", log.ToString());
	}

	[Fact]
	public void TouchOnAButtonShowsItPressedAndActsWhenItEndsThere()
	{
		// A touch that begins on the button shows it pressed and plays its sound. Ending at x 500,
		// off the button, only restores idle; ending on it loads Menu_Vehicle. With sound off, a
		// new touch adds no second sound.
		MenuSound.is_Sound_On = true;
		MainMenuButtons button = MenuButton(MainMenu.VEHICLE);
		TouchFrame(TouchPhase.Began);
		Assert.Same(pressed, button.car_texture.texture);
		Assert.Equal(new[] { button.Sound }, button.audio.played);
		TouchFrame(TouchPhase.Ended, 500, 50);
		Assert.Same(idle, button.car_texture.texture);
		Assert.Null(Application.loadedLevelName);
		TouchFrame(TouchPhase.Ended);
		Assert.Equal("Menu_Vehicle", Application.loadedLevelName);
		MenuSound.is_Sound_On = false;
		TouchFrame(TouchPhase.Began);
		Assert.Single(button.audio.played);
	}

	[Theory]
	[InlineData(MainMenu.START, 0, 0, 2, "lvl1_3")]
	[InlineData(MainMenu.START, 1, 1, 2, "lvl2_3")]
	[InlineData(MainMenu.START, 0, 2, 2, "lvl2_3")]
	[InlineData(MainMenu.RETRY, 0, 0, 2, "lvl1_2")]
	[InlineData(MainMenu.RETRY, 1, 1, 2, "lvl2_2")]
	[InlineData(MainMenu.NEXTLEVEL, 0, 0, 2, "lvl1_3")]
	[InlineData(MainMenu.NEXTLEVEL, 1, 1, 2, "lvl2_3")]
	[InlineData(MainMenu.RETRY, 2, 2, 2, "lvl2_2")]
	[InlineData(MainMenu.NEXTLEVEL, 2, 2, 2, "lvl2_3")]
	public void LevelButtonsHideTheBannerAndLoadTheLevelOfTheSavedScene(MainMenu menu, int scene, int galleryScene, int level, string loaded)
	{
		// START and NEXTLEVEL load level cur_level + 1, and RETRY loads cur_level. In these rows
		// the lvl prefix follows the gallery scene: 0 gives lvl1, while 1 and 2 give lvl2.
		PlayerPrefs.SetInt("scene_" + galleryScene, 1);
		PlayerPrefs.SetInt("scene", scene);
		GallaryScene.cur_scene = galleryScene;
		GallaryLevel.cur_level = level;
		Press(MenuButton(menu));
		Assert.Contains("banner hidden", log.ToString());
		Assert.Equal(loaded, Application.loadedLevelName);
		// Subtracting '0' from the name's last character gives the level number; for example,
		// lvl2_3 gives 3.
		Assert.Equal(loaded[^1] - '0', GallaryLevel.cur_level);
	}

	[Fact]
	public void NextLevelOfTheSecondSceneStopsOnceItsLastLevelIsDone()
	{
		// In scene 1 with level2_5 done and cur_level at 5, NEXTLEVEL loads nothing and cur_level
		// stays 5.
		PlayerPrefs.SetInt("scene_1", 1);
		PlayerPrefs.SetInt("scene", 1);
		PlayerPrefs.SetInt("level2_5", 1);
		GallaryLevel.cur_level = 5;
		Press(MenuButton(MainMenu.NEXTLEVEL));
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(5, GallaryLevel.cur_level);
	}

	[Fact]
	public void LevelButtonsLoadNothingForASceneNotUnlocked()
	{
		// Scene 1 is selected but scene_1 was never saved, so START loads nothing.
		PlayerPrefs.SetInt("scene", 1);
		Press(MenuButton(MainMenu.START));
		Assert.Null(Application.loadedLevelName);
	}

	/// <summary>
	/// Returns the MainMusic object's AudioSource so tests can check whether it is playing.
	/// </summary>
	static AudioSource MainMusic()
	{
		GameObject music = new GameObject("MainMusic");
		music.AddComponent<MainMenu_Music>();
		return music.AddComponent<AudioSource>();
	}

	/// <summary>
	/// MenuMusic and MenuSound take the same field names, so they are set through dynamic. The on
	/// texture is pressed and the off texture is idle, so the icon shows the state.
	/// </summary>
	static T Switch<T>() where T : Component
	{
		T button = Add<T>(typeof(T).Name);
		button.gameObject.AddComponent<AudioSource>();
		dynamic fields = button;
		fields.menuSound = Button("icon");
		fields.Sound_tex_on = new[] { pressed };
		fields.Sound_tex_off = new[] { idle };
		return button;
	}

	[Fact]
	public void MusicSwitchTurnsMusicOnAtFirstRunAndAPressTogglesIt()
	{
		// With no is_first_music saved, the first frame turns music on, saves music = 1 and plays
		// it. Each press then flips the flag, the saved value and playback together.
		AudioSource music = MainMusic();
		MenuMusic button = Switch<MenuMusic>();
		Engine.Frame(0.02f);
		Assert.True(MenuMusic.is_Music_On);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(music.isPlaying);
		Assert.Same(pressed, button.menuSound.texture);
		Press(button);
		Assert.False(MenuMusic.is_Music_On);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(music.isPlaying);
		Press(button);
		Assert.True(MenuMusic.is_Music_On);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void MusicSavedOffStaysOffAndATouchTurnsItOn()
	{
		// With is_first_music set and no music value saved, the first frame reads music as off and
		// stops the music already playing. A touch on the icon turns it back on.
		PlayerPrefs.SetInt("is_first_music", 1);
		AudioSource music = MainMusic();
		music.Play();
		MenuMusic button = Switch<MenuMusic>();
		Engine.Frame(0.02f);
		Assert.False(MenuMusic.is_Music_On);
		Assert.False(music.isPlaying);
		Assert.Same(idle, button.menuSound.texture);
		TouchFrame(TouchPhase.Began);
		Assert.True(MenuMusic.is_Music_On);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(music.isPlaying);
		Assert.Same(pressed, button.menuSound.texture);
	}

	[Fact]
	public void SoundSwitchTurnsSoundOnAtFirstRunAndAPressTogglesIt()
	{
		MenuSound button = Switch<MenuSound>();
		Engine.Frame(0.02f);
		Assert.True(MenuSound.is_Sound_On);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Press(button);
		Assert.False(MenuSound.is_Sound_On);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Same(idle, button.menuSound.texture);
		TouchFrame(TouchPhase.Began);
		Assert.True(MenuSound.is_Sound_On);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Same(pressed, button.menuSound.texture);
	}

	[Fact]
	public void SoundSavedOffStaysOff()
	{
		// With is_first_sound set and no sound value saved, the first frame reads sound as off and
		// shows the idle icon.
		PlayerPrefs.SetInt("is_first_sound", 1);
		MenuSound button = Switch<MenuSound>();
		Engine.Frame(0.02f);
		Assert.False(MenuSound.is_Sound_On);
		Assert.Same(idle, button.menuSound.texture);
	}

	[Fact]
	public void AudioMessagesPlayStopAndMuteTheObjectsSource()
	{
		// GameMusic and MainMenu_Music start and stop their object's source on their messages,
		// while SoundOnOff sets the volume to 0 or 1.
		GameObject game = new GameObject("GameMusic");
		AudioSource gameSource = game.AddComponent<AudioSource>();
		game.AddComponent<GameMusic>();
		AudioSource menuSource = MainMusic();
		GameObject effects = new GameObject("effects");
		AudioSource effectsSource = effects.AddComponent<AudioSource>();
		effects.AddComponent<SoundOnOff>();
		game.SendMessage("GameMusicOn");
		menuSource.gameObject.SendMessage("MainMenuMusicOn");
		effects.SendMessage("SoundOff");
		Assert.True(gameSource.isPlaying);
		Assert.True(menuSource.isPlaying);
		Assert.Equal(0, effectsSource.volume);
		game.SendMessage("GameMusicOff");
		menuSource.gameObject.SendMessage("MainMenuMusicOff");
		effects.SendMessage("SoundOn");
		Assert.False(gameSource.isPlaying);
		Assert.False(menuSource.isPlaying);
		Assert.Equal(1, effectsSource.volume);
	}
}
