/*
 * Plays the game through Program and Host: each test loads a level with Load, then drives it with
 * F presses, the zone trigger, set commands and frames, and checks volumes, the last frame's GUI
 * draws, positions and played clips. Host keeps static state and its frame count is never reset,
 * so Time.time keeps rising from test to test and timings are taken as differences. Until steps
 * single frames until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played through the example's levels, with keys, the zone trigger and frames.</summary>
public class GameTests
{
	/// <summary>
	/// xunit makes a new instance for each test, so each test gets a fresh list.
	/// </summary>
	readonly List<AudioSource> played = new List<AudioSource>();

	/// <summary>
	/// Program.Start runs one frame, and at its end the level is built and woken. Played is hooked
	/// only after that, so clips played during the build are not recorded.
	/// </summary>
	GameObject Load(int level)
	{
		Program.Start(level);
		Host.Played = played.Add;
		return Find("zone");
	}

	static GameObject Find(string name) => Program.Find(name);

	static void F() => Program.Command("F");

	static float Volume(string sound) => Find(sound).GetComponent<AudioSource>().volume;

	/// <summary>
	/// Null when the last frame drew no barFull texture. The drawn width is read as the bar's
	/// length.
	/// </summary>
	static float? Bar() => Host.Draws.Where(d => d.texture.name == "barFull").Select(d => (float?)d.rect.width).FirstOrDefault();

	/// <summary>
	/// Single fails the test unless the last frame drew exactly one screen texture. Its alpha is
	/// the overlay's opacity.
	/// </summary>
	static float Screen() => Host.Draws.Single(d => d.texture.name == "screen").color.a;

	static Light Light() => Find("light").GetComponent<Light>();

	/// <summary>
	/// The condition is checked before each frame, so one that already holds runs no frame. The
	/// test fails after 2000 frames, which is 40 seconds at 0.02 s a frame.
	/// </summary>
	static void Until(Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < 2000, "timed out");
			Host.Frame();
		}
	}

	[Fact]
	public void Enemyspawn2RoundSurvivedInTheDark()
	{
		GameObject zone = Load(1);
		enemyspawn2 spawn = zone.GetComponent<enemyspawn2>();
		Host.Run(2.1f);
		Program.Command("enter");
		Until(() => spawn.wait2 == 3);
		Assert.Equal(new[] { 0f, 1, 1 }, new[] { Volume("background"), Volume("heart"), Volume("silence") });
		F();
		Until(() => spawn.checkmonster);
		Until(() => !spawn.checkmonster);
		F();
		// A second entry while the round ends would bring the heartbeat back.
		Program.Command("enter");
		Until(() => Find("monster(Clone)") != null);
		Assert.Equal(new Vector3(4, 0, 5), Find("monster(Clone)").transform.position);
		Until(() => Find("monster(Clone)") == null);
		Until(() => zone.GetComponent<enemyspawn2>() == null);
		Assert.Equal(new[] { 1f, 0, 0 }, new[] { Volume("background"), Volume("heart"), Volume("silence") });
		Assert.Same(zone, Find("zone"));
		// No clip was played at all, the death clip included.
		Assert.Empty(played);
	}

	[Fact]
	public void Enemyspawn2CaughtWithTheLightOn()
	{
		GameObject zone = Load(1);
		enemyspawn2 spawn = zone.GetComponent<enemyspawn2>();
		Program.Command("enter");
		Until(() => played.Count > 0);
		// The death time and the opacity at that moment are the base for the later checks.
		float death = Time.time, opacity = Screen();
		Assert.Equal("death", played.Single().clip.name);
		Assert.Equal(new Vector3(5, 1, 2), played[0].transform.position);
		F();
		Assert.True(spawn.lightcheck);
		Host.Run(1);
		Assert.True(Screen() > opacity);
		Until(() => Find("zone") != zone);
		// The reload comes about six seconds after the death clip. A margin of ±0.1 s is five
		// frames.
		Assert.InRange(Time.time - death, 5.9f, 6.1f);
	}

	[Fact]
	public void Enemyspawn2DarkReloadsUnlessRefilled()
	{
		GameObject zone = Load(1);
		F();
		Host.Run(5);
		F();
		F();
		Host.Run(5);
		Assert.Same(zone, Find("zone"));
		// dark is the time of the last two presses, five seconds of running ago.
		float dark = Time.time - 5;
		Until(() => Find("zone") != zone);
		Assert.InRange(Time.time - dark, 7, 8.1f);
		zone = Find("zone");
		// Command runs a frame, and that frame's end loads the level, so F1 reloads level 1 within
		// that one command.
		Program.Command("F1");
		Assert.NotSame(zone, Find("zone"));
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>sign is that of waitmonster - wait: 1 plays the heartbeat cues, 0 leaves the music to the round's end.
	/// waitmonster of 9 or more gives two hints at least.</summary>
	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void Enemyspawn3Round(int sign)
	{
		GameObject zone;
		enemyspawn3 spawn;
		do
		{
			zone = Load(0);
			spawn = zone.GetComponent<enemyspawn3>();
			Host.Run(2.1f);
			Program.Command("enter");
			// Each entry draws fresh random values, so the loop re-enters until waitmonster is
			// above wait (sign 1) or equal to it (sign 0), and is at least 9.
			Assert.InRange(spawn.wait, 4, 14);
			Assert.InRange(spawn.silent, 3, 4);
			Assert.InRange(spawn.waitmonster, 7, 15);
		}
		while (Math.Sign(spawn.waitmonster - spawn.wait) != sign || spawn.waitmonster < 9);
		float entered = Time.time;
		Host.Run(2.1f);
		Assert.Equal(new[] { 0.2f, 1 }, new[] { Volume("music"), Volume("crazy") });
		// Each hint's growl rises to full, then falls gradually.
		int rises = 0, falls = 0;
		float last = 0;
		Until(() =>
		{
			float growl = Volume("growl");
			rises += growl == 1 && last < 1 ? 1 : 0;
			falls += last == 1 && growl > 0.9f && growl < 1 ? 1 : 0;
			last = growl;
			// Sampling stops three seconds after waitmonster has run out since the entry.
			return Time.time >= entered + spawn.waitmonster + 3;
		});
		// The expected hint count uses integer division: waitmonster 9 gives (9 - 1) / 4 = 2 and
		// 15 gives 3. Every rise must also be followed by a gradual fall.
		Assert.Equal(new[] { (spawn.waitmonster - 1) / 4, rises }, new[] { rises, falls });
		Assert.Equal(0, Volume("growl"));
		Assert.Equal(sign, Volume("heart"));
		F();
		Until(() => spawn.checkmonster);
		Until(() => !spawn.checkmonster);
		F();
		Until(() => Find("monster(Clone)") != null);
		Assert.Equal(new Vector3(4, 0, 5), Find("monster(Clone)").transform.position);
		Until(() => zone.GetComponent<enemyspawn3>() == null);
		Assert.Null(Find("monster(Clone)"));
		Assert.Equal(new[] { 1f, 0, 0, 0, 0 }, new[] { "background", "heart", "silence", "music", "crazy" }.Select(Volume));
		Assert.DoesNotContain(played, s => s.clip.name == "death");
	}

	/// <summary>On level 2, whose enemyspawn4 zone is an enemyspawn3, so that F1's level 0 is seen to load.</summary>
	[Fact]
	public void Enemyspawn3BarRechargeAndDark()
	{
		GameObject zone = Load(2);
		// The extra frame lets OnGUI draw the bar.
		Host.Frame();
		Assert.Equal(80, Bar());
		F();
		Host.Run(3.5f);
		// The range of ±1 around 40 allows for a few frames of timing.
		Assert.InRange(Bar().Value, 39, 41);
		F();
		Host.Run(0.2f);
		Assert.Null(Bar());
		F();
		Assert.True(Light().enabled);
		Host.Run(2);
		Assert.Equal(80, Bar());
		// Off and on again soon after a recharge: it recharges once more.
		F();
		F();
		Host.Run(0.2f);
		Assert.Null(Bar());
		Host.Run(2);
		F();
		Assert.False(Light().enabled);
		Host.Run(6.5f);
		Assert.Same(zone, Find("zone"));
		Host.Run(2);
		// The reload falls between 6.5 and 8.5 seconds after the light went off.
		Assert.NotSame(zone, Find("zone"));
		Program.Command("F1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void LightswitchTogglesUnlessRecharging(int level)
	{
		Load(level);
		F();
		Assert.False(Light().enabled);
		F();
		Assert.True(Light().enabled);
		Host.Run(0.2f);
		F();
		Assert.True(Light().enabled);
		// Only the two accepted presses played a clip; the third, 0.2 s later, played none.
		Assert.Equal(2, played.Count);
		Assert.All(played, s => Assert.Matches("^flash[12]$", s.clip.name));
		Assert.All(played, s => Assert.Equal("switch", s.gameObject.name));
	}

	[Theory]
	[InlineData("music", "controlmusic", 1, 2, 0.2f)]
	[InlineData("background", "controlbg", 0, 2, 1)]
	[InlineData("heart", "controlheart", 1, 2, 1)]
	[InlineData("silence", "controlsilence", 1, 2, 1)]
	[InlineData("crazy", "controlcrazy", 1, 2, 1)]
	[InlineData("growl", "controlmonster", 1, 3, 1)]
	public void SoundFades(string sound, string control, int fadeIn, int fadeOut, float full)
	{
		Load(0);
		// background is left at 0: it fades in by itself.
		Program.Command($"set {sound} {control} {fadeIn}");
		Host.Run(1);
		// This expects a two-second fade, as fadeheart's default gives. The first Update starts
		// the coroutine, and each frame adds 0.02 / 2 = 0.01 to i, so 50 frames give 0.5, half of
		// full. Precision 3 absorbs float rounding.
		Assert.Equal(full / 2, Volume(sound), 3);
		Host.Run(1.1f);
		// After 55 more frames i passes 1, and Lerp clamps the last step to full exactly.
		Assert.Equal(full, Volume(sound));
		Program.Command($"set {sound} {control} {fadeOut}");
		Host.Run(1);
		Assert.Equal(full / 2, Volume(sound), 3);
		Host.Run(1.1f);
		Assert.Equal(0, Volume(sound));
	}

	[Fact]
	public void FlashscreenClearsAndFadesOut()
	{
		Load(0);
		Host.Run(10);
		Assert.Equal(0.9, Screen(), 3);
		Find("screen").GetComponent<flashscreen>().fadeOut();
		Host.Run(5);
		// The overlay settles at 0.9 after ten seconds, and fadeOut brings it to 0.95 within five.
		Assert.Equal(0.95, Screen(), 3);
	}

	[Theory]
	[InlineData(0, "textures")]
	[InlineData(2, "textures2")]
	public void TextureswitchFlickersThenSetsTexture3(int level, string control)
	{
		Load(level);
		Material material = Find("lamp").GetComponent<Renderer>().material;
		Program.Command($"set lamp {control} 1");
		List<string> seen = new List<string>();
		for (int frame = 0; frame < 12; frame++)
		{
			Host.Frame();
			seen.Add(material.mainTexture.name);
		}
		// Zip pairs each frame's name with the next one. Three or more differing pairs mean at
		// least three flickers. On failure, the message lists the sequence.
		Assert.True(seen.Zip(seen.Skip(1)).Count(p => p.First != p.Second) >= 3, string.Join(" ", seen));
		Assert.Equal("Texture2", seen.Last());
		// One flicker for one setting: nothing left running turns Texture3 back.
		Program.Command($"set lamp {control} 2");
		Host.Run(0.3f);
		Assert.Equal("Texture3", material.mainTexture.name);
	}

	[Fact]
	public void MovesoundJumpsToThePlayerOnce()
	{
		Load(0);
		Transform speaker = Find("speaker").transform, player = Find("player").transform;
		Program.Command("set speaker movementcontrol 1");
		Host.Frame();
		Assert.Equal(player.position, speaker.position);
		player.position = new Vector3(9, 0, 9);
		Host.Frame();
		// (3, 0, 4) is where the speaker jumped, the player's first position, so it did not follow
		// the move to (9, 0, 9).
		Assert.Equal(new Vector3(3, 0, 4), speaker.position);
	}
}
