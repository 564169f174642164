/*
 * Checks the draws of the three speedometers, the tachometer and the quit screen through the
 * records in GUI.drawn, each of which holds a rectangle, a texture and a matrix. The needle angle
 * is read back from a record's matrix with Turn. The screen size is set per case because the
 * checked rectangles and matrices vary with it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Host
{
	static readonly Texture2D dial = new Texture2D(200, 200), needle = new Texture2D(100, 20);

	// The turn, in degrees clockwise on the screen, that a draw's matrix gives about the pivot.
	static float Turn(GUI.Drawn drawn, Vector2 pivot)
	{
		// Maps the pivot and the point one unit to its right, then takes atan2 of the mapped
		// offset and converts it to degrees.
		Vector3 centre = drawn.matrix.MultiplyPoint(pivot), side = drawn.matrix.MultiplyPoint(new Vector2(pivot.x + 1, pivot.y));
		return (float)(Math.Atan2(side.y - centre.y, side.x - centre.x) * 180 / Math.PI);
	}

	/// <summary>
	/// The three speedometer types share these field names, so they are set through dynamic. A top
	/// speed of 120 spans -90 to 90 degrees.
	/// </summary>
	static T Speedometer<T>() where T : Component
	{
		T speedometer = Add<T>(typeof(T).Name);
		dynamic fields = speedometer;
		fields.dialTex = dial;
		fields.needleTex = needle;
		fields.topSpeed = 120;
		fields.stopAngle = -90;
		fields.topSpeedAngle = 90;
		return speedometer;
	}

	[Fact]
	public void SpeedometersDrawTheDialAndTheNeedleTurnedBySpeed()
	{
		// On 1600×960 the matrix doubles coordinates, so (10, 20) maps to (20, 40). Speed 90 of
		// 120 gives -90 + 180 × 0.75 = 45 degrees, and speed 200 stops at 90.
		Screen.width = 1600;
		Screen.height = 960;
		Speedo speedo = Speedometer<Speedo>();
		speedo.dialPos = new Vector2(10, 20);
		CarControl2.speed = 90;
		Engine.Frame(0.02f);
		Assert.Equal(new Rect(10, 20, 200, 200), GUI.drawn[0].rect);
		Assert.Equal(new Vector3(20, 40, 0), GUI.drawn[0].matrix.MultiplyPoint(new Vector2(10, 20)));
		Assert.Equal(new Rect(110, 110, 100, 20), GUI.drawn[1].rect);
		Assert.Equal(45, Turn(GUI.drawn[1], new Vector2(110, 120)), 3);
		CarControl2.speed = 200;
		Engine.Frame(0.02f);
		Assert.Equal(90, Turn(GUI.drawn[1], new Vector2(110, 120)), 3);

		Engine.Clear();
		Screen.width = 800;
		Screen.height = 480;
		// On 800×480, Speedo1 draws a 100-pixel dial, and speed 0 puts the needle at -90.
		Speedometer<Speedo1>();
		CarControl2.speed = 0;
		Engine.Frame(0.02f);
		Assert.Equal(new Rect(301, 375.4f, 100, 100), GUI.drawn[0].rect);
		Assert.Equal(-90, Turn(GUI.drawn[1], new Vector2(351, 425.4f)), 3);

		Engine.Clear();
		MotorGUI motor = Add<MotorGUI>("motor");
		motor.tachoMeter = dial;
		motor.arrow = needle;
		Engine.Frame(0.02f);
		Assert.Equal(new[] { dial, needle }, GUI.drawn.Select(d => d.texture));
		Assert.Equal(new Rect(556, 236, 250, 250), GUI.drawn[1].rect);
		Assert.Equal(-150, Turn(GUI.drawn[1], new Vector2(681, 361)), 3);
	}

	[Theory]
	[InlineData(1280, 720, 550, 600, 200)]
	[InlineData(1024, 600, 450, 450, 200)]
	[InlineData(800, 480, 350, 380, 140)]
	[InlineData(480, 320, 180, 250, 100)]
	[InlineData(479, 320, 0, 0, 0)]
	public void Speedo2PicksItsSizeFromTheScreen(int width, int height, float x, float y, float size)
	{
		// The rectangle depends on the screen size, and below 480 pixels wide nothing is drawn.
		// Speed 60 of 120 puts the needle at 0 degrees.
		Screen.width = width;
		Screen.height = height;
		Speedometer<Speedo2>();
		CarControl2.speed = 60;
		Engine.Frame(0.02f);
		if (size == 0)
		{
			Assert.Empty(GUI.drawn);
			return;
		}
		Assert.Equal(new Rect(x, y, size, size), GUI.drawn[0].rect);
		Assert.Equal(0, Turn(GUI.drawn[1], new Vector2(x + size / 2, y + size / 2)), 3);
	}

	[Fact]
	public void EscapeTogglesTheQuitScreenWhoseButtonsQuitOrClose()
	{
		// Escape hides scenemenu and draws the background and then the quit image over the whole
		// screen, and a second Escape restores scenemenu. With Quit set, a click at (470, 290)
		// closes the screen, while one at (230, 290) logs Quit.
		exitmenu exit = Add<exitmenu>("exit");
		exit.scenemenu = new GameObject("scene menu");
		exit.Bg = idle;
		exit.quitmenu = pressed;
		Engine.Frame(0.02f);
		Assert.Empty(GUI.drawn);
		Input.down.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.False(exit.scenemenu.active);
		Assert.Equal(new[] { idle, pressed }, GUI.drawn.Select(d => d.texture));
		Assert.All(GUI.drawn, d => Assert.Equal(new Rect(0, 0, 800, 480), d.rect));
		Input.down.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.True(exit.scenemenu.active);
		Assert.False(exit.Quit);

		exit.Quit = true;
		exit.scenemenu.active = false;
		Input.click = new Vector2(470, 290);
		Engine.Frame(0.02f);
		Assert.True(exit.mainSceen && exit.scenemenu.active);
		Assert.False(exit.Quit);
		Assert.DoesNotContain("Quit", log.ToString());
		exit.Quit = true;
		Input.click = new Vector2(230, 290);
		Engine.Frame(0.02f);
		Assert.Contains("Quit", log.ToString());
	}
}
