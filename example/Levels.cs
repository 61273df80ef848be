// The scenes of the game's three levels, built in code as the engine would load them; the art and
// sounds are blank placeholders.
using UnityEngine;

public static class Levels
{
	/// <summary>Level 0: an enemyspawn3 zone with lightswitch; 1: an enemyspawn2 zone; 2: an enemyspawn4 zone with lightswitch2.</summary>
	public static void Build(int level)
	{
		// Program's Status finds every object below by its name, so renaming one changes or breaks
		// the printed line.
		GameObject player = new GameObject("player") { tag = "Player" };
		player.transform.position = new Vector3(3, 0, 4);
		// These six names must match Program's Sounds list: Status calls GetComponent on each
		// lookup, so a missing name throws.
		Sound<fadesound>("music");
		Sound<fadesound_background>("background");
		Sound<fadeheart>("heart");
		Sound<fadesilence>("silence");
		Sound<fademusic>("crazy");
		Sound<fademonster>("growl");
		new GameObject("screen").AddComponent<flashscreen>().fadeOutTexture = Blank("screen");
		// The prefab stays in the scene; a spawned copy is named "monster(Clone)", which is the
		// name Status reports.
		GameObject prefab = new GameObject("monster");

		GameObject lamp = new GameObject("lamp");
		lamp.AddComponent<Renderer>();
		// Both switch types are held only as Component, so reflection fills Texture1 to Texture3
		// on whichever type was picked.
		Component flicker = level == 2 ? lamp.AddComponent<textureswitch2>() : lamp.AddComponent<textureswitch>();
		foreach (string name in new[] { "Texture1", "Texture2", "Texture3" })
			flicker.GetType().GetField(name).SetValue(flicker, Blank(name));

		GameObject speaker = new GameObject("speaker");
		movesound move = speaker.AddComponent<movesound>();
		move.theplayer = player.transform;
		move.thisobject = speaker.transform;

		GameObject zone = new GameObject("zone");
		// Level 1 returns here, so it has no light or switch and Status prints light=none.
		if (level == 1)
		{
			enemyspawn2 spawn2 = zone.AddComponent<enemyspawn2>();
			spawn2.prefab = prefab;
			spawn2.death = Clip("death");
			spawn2.skappos = new Vector3(1, 0, 1);
			return;
		}
		// enemyspawn4 derives from enemyspawn3 and shares its fields; every level except 1 and 2,
		// e.g. 5, gets enemyspawn3 and lightswitch.
		enemyspawn3 spawn = level == 2 ? zone.AddComponent<enemyspawn4>() : zone.AddComponent<enemyspawn3>();
		spawn.prefab = prefab;
		spawn.death = Clip("death");
		spawn.angry = Clip("angry");
		spawn.skappos = new Vector3(1, 0, 1);
		spawn.progressBarEmpty = Blank("barEmpty");
		spawn.progressBarFull = Blank("barFull");
		spawn.progressBarFlash = Blank("barFlash");

		Light light = new GameObject("light").AddComponent<Light>();
		GameObject lightSwitch = new GameObject("switch");
		lightSwitch.AddComponent<AudioSource>();
		AudioClip[] flashes = { Clip("flash1"), Clip("flash2") };
		if (level == 2)
		{
			lightswitch2 switch2 = lightSwitch.AddComponent<lightswitch2>();
			switch2.light2 = light;
			switch2.flashSound2 = flashes;
			return;
		}
		lightswitch switch1 = lightSwitch.AddComponent<lightswitch>();
		switch1.light1 = light;
		switch1.flashSound = flashes;
	}

	/// <summary>A sound object: its source starts silent and its fade script brings it in.</summary>
	static void Sound<T>(string name) where T : Component, new()
	{
		// Volume starts at 0, so a fade-in rises from silence; the fade scripts read this source
		// through their own object.
		GameObject sound = new GameObject(name);
		sound.AddComponent<AudioSource>().volume = 0;
		sound.AddComponent<T>();
	}

	/// <summary>
	/// The name is how Status finds textures among the GUI draws.
	/// </summary>
	static Texture2D Blank(string name) => new Texture2D { name = name };

	static AudioClip Clip(string name) => new AudioClip { name = name };
}
