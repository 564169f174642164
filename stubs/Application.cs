/*
 * A plain stand-in for Unity's engine: the application, screen, time, saved values and log. Loading a
 * level, quitting and opening a page only say what was asked; the host clears the scene itself.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		// host
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
		}

		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			loadedLevel = index;
		}

		public static void Quit() => Debug.Log("Quit");

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class Screen
	{
		// host
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key) => saved.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => saved[key] = value;

		// host
		public static void DeleteAll() => saved.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
