// A stand-in for the Unity engine that runs this game's scripts: its static services, with only the
// members that the scripts call, and Host, the part that a host program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Input
{
	internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

	/// <summary>True during the one frame in which the key went down.</summary>
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);

	public static void ResetInputAxes() => down.Clear();
}

public static class Time
{
	public static float time => Host.frames * Host.FrameTime;
	public static float deltaTime => Host.FrameTime;
}

public static class Mathf
{
	public static int FloorToInt(float f) => (int)Math.Floor(f);

	public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);

	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random
{
	/// <summary>From min up to max, max left out.</summary>
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class GUI
{
	public static Color color = Color.white;
	public static int depth;

	public static void DrawTexture(Rect position, Texture image) => Host.Draws.Add((position, image, color));
}

/// <summary>The GUI event that OnGUI handles: the host calls OnGUI once a frame, for the repaint.</summary>
public class Event
{
	public static readonly Event current = new Event();
	public EventType type => EventType.Repaint;
}

public static class Screen
{
	public const int width = 800;
	public const int height = 600;
}

public static class Application
{
	public static int loadedLevel { get; private set; }

	/// <summary>At the end of the frame the scene is emptied and the host's loader builds the level.</summary>
	public static void LoadLevel(int index) => Host.next = index;

	internal static void Load(int index)
	{
		Host.Clear();
		loadedLevel = index;
		Host.Loader(index);
		foreach (Component c in Host.Scene.SelectMany(o => o.components).ToList())
			Host.Call(c, "Awake");
	}
}

/// <summary>
/// What the host program does beside the engine's public surface: it registers the level loader,
/// presses keys, sends messages, runs frames and reads what the last frame drew and what was played.
/// </summary>
public static class Host
{
	public const float FrameTime = 0.02f;
	/// <summary>Builds the scene of a level, called when a level is loaded.</summary>
	public static Action<int> Loader;
	/// <summary>Called each time a source plays a clip.</summary>
	public static Action<AudioSource> Played;
	public static readonly List<GameObject> Scene = new List<GameObject>();
	/// <summary>The last frame's GUI draws.</summary>
	public static readonly List<(Rect rect, Texture texture, Color color)> Draws = new List<(Rect, Texture, Color)>();

	internal static int frames;
	internal static int? next;
	internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
	static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
	static readonly HashSet<Component> started = new HashSet<Component>();
	static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float time)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();

	/// <summary>The key goes down in the next frame.</summary>
	public static void Press(KeyCode key) => pressed.Add(key);

	/// <summary>Sends a message by name to the GameObject's live components.</summary>
	public static void Send(GameObject target, string message)
	{
		foreach (Component c in target.GetComponents<Component>())
			Call(c, message);
	}

	public static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
			Frame();
	}

	/// <summary>Start where due, Update, the coroutines that are due, OnGUI; then destroys and a load.</summary>
	public static void Frame()
	{
		frames++;
		Input.down.UnionWith(pressed);
		pressed.Clear();
		List<Behaviour> live = Scene.SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.enabled).ToList();
		foreach (Behaviour b in live.Where(started.Add).ToList())
			Call(b, "Start");
		foreach (Behaviour b in live)
			Call(b, "Update");
		foreach (var r in routines.Where(r => r.frame <= frames && r.time <= Time.time).ToList())
		{
			routines.Remove(r);
			Resume(r.owner, r.routine);
		}
		Draws.Clear();
		GUI.color = Color.white;
		foreach (Behaviour b in live)
			Call(b, "OnGUI");
		foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
		{
			destroys.Remove(d);
			if (d.obj is GameObject o)
				Scene.Remove(o);
			if (d.obj is Component c)
				c.gameObject.components.Remove(c);
			routines.RemoveAll(r => r.owner == d.obj || r.owner.gameObject == d.obj);
		}
		Input.down.Clear();
		if (next is int level)
		{
			next = null;
			Application.Load(level);
		}
	}

	internal static void Call(Component c, string message) =>
		c.GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(c, null);

	/// <summary>Runs the routine up to its next yield and schedules it: the next frame, or when its wait is over.</summary>
	internal static void Resume(MonoBehaviour owner, IEnumerator routine)
	{
		if (routine.MoveNext())
			routines.Add((owner, routine, frames + 1, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
	}

	internal static void Clear()
	{
		Scene.Clear();
		Draws.Clear();
		destroys.Clear();
		started.Clear();
		routines.Clear();
	}
}
