// A stand-in for the Unity engine that runs this game's scripts: the objects of a scene, with only
// the members that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
	public string name;

	/// <summary>The first live component of that type or one derived from it, else null.</summary>
	public static Object FindObjectOfType(Type type) =>
		Host.Scene.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject source = (GameObject)original;
		GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	public static void Destroy(Object obj) => Destroy(obj, 0);

	/// <summary>Takes effect at the end of the frame in which t seconds have passed.</summary>
	public static void Destroy(Object obj, float t)
	{
		if (obj != null)
			Host.destroys.Add((obj, Time.time + t));
	}
}

public class GameObject : Object
{
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component>();

	/// <summary>A new GameObject is in the scene at once, as in the engine.</summary>
	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Host.Scene.Add(this);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { name = name, gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T[] GetComponents<T>() => components.OfType<T>().ToArray();

	public static GameObject FindWithTag(string tag) => Host.Scene.Find(o => o.tag == tag);
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public AudioSource audio => gameObject.GetComponent<AudioSource>();
	public Renderer renderer => gameObject.GetComponent<Renderer>();
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	/// <summary>Runs the routine at once up to its first yield; the frames resume it.</summary>
	public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
}

public class Light : Behaviour
{
}

public class Renderer : Component
{
	public Material material = new Material();
}

public class Material : Object
{
	public Texture mainTexture;
}

public class Texture : Object
{
}

public class Texture2D : Texture
{
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
	public float volume = 1;
	public AudioClip clip;

	public void Play() => Host.Played?.Invoke(this);

	/// <summary>Puts a one-shot source in the scene at that point, playing the clip.</summary>
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
	{
		GameObject shot = new GameObject("One shot audio");
		shot.transform.position = position;
		AudioSource source = shot.AddComponent<AudioSource>();
		source.clip = clip;
		source.Play();
	}
}
