using System;
using System.IO;
using UnityEngine;

// The engine's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays Unity's part as the example does: a fresh scene, saved values and input for each test, and
// what the scripts log.
public abstract class Host : IDisposable
{
	static readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();
	protected static readonly Texture2D idle = new Texture2D(100, 100), pressed = new Texture2D(100, 100);
	protected static readonly Texture2D[] pair = { idle, pressed };

	protected Host()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		Input.held.Clear();
		Input.down.Clear();
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.touches = new Touch[0];
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.loadedLevelName = null;
		Application.loadedLevel = -1;
		Screen.width = 800;
		Screen.height = 480;
		Console.SetOut(log);
	}

	public void Dispose() => Console.SetOut(console);

	protected static T Add<T>(string name) where T : Component => Program.Add<T>(name);

	protected static void Frames(int count, float length = 0.02f)
	{
		for (int frame = 0; frame < count; frame++) Engine.Frame(length);
	}

	protected static void Press(Component button) => button.gameObject.SendMessage("OnMouseUp");

	// A button's GUITexture covering the screen's lower left 100 by 100 pixels.
	protected static GUITexture Button(string name)
	{
		GUITexture texture = Add<GUITexture>(name);
		texture.pixelInset = new Rect(0, 0, 100, 100);
		return texture;
	}

	protected static void TouchFrame(TouchPhase phase, float x = 50, float y = 50)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Engine.Frame(0.02f);
		Input.touches = new Touch[0];
	}
}
