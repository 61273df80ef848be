// A stand-in for the Unity engine that runs this game's scripts: its value types, with only the
// members that the scripts call.
namespace UnityEngine;

/// <summary>
/// Value types that the scripts and the frame loop use.
/// </summary>
public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

	/// <summary>
	/// Drops trailing zeros, unlike Unity's fixed decimal count.
	/// </summary>
	public override string ToString() => System.FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
}

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}
}

public struct Quaternion
{
	public float x, y, z, w;

	public static Quaternion identity => new Quaternion { w = 1 };
}

public struct Rect
{
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public struct Color
{
	public float r, g, b, a;

	public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
}

public enum KeyCode
{
	F,
	F1,
}

public enum EventType
{
	Repaint,
}

public class WaitForSeconds
{
	internal readonly float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}
