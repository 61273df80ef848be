/*
 * Runs one randomized scare after the player enters this object's trigger. The fade components'
 * sound controls are switched, monster cues play, a prefab spawns near the player, and once
 * checkmonster is on, having the light on kills the player. Darkness is limited to 7 s (ticking),
 * counted down with frame time and drawn as a bar in OnGUI. Running out reloads the scene, and
 * relighting refills it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemyspawn3 : MonoBehaviour 
{
	public float ticking = 7;
	public Vector2 pos = new Vector2(200,50);
	public Vector2 size = new Vector2(80,20);
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull; 
	public Texture2D progressBarFlash; 

	public int roundTime = 7;
	public object thisSecond;
	public int lastSecond;

	public int deathTime;
	public object deathSecond;
	public int deathLast;

	public GameObject prefab;

	public int wait ;
	public int silent;

	public object clone;

	public int success = 2;
	
	public  flashscreen fading;
	public  fademusic activemusic;
	public  fadesound activesound;
	public  fadesound_background activebg;
	public  fadeheart activeheart;
	public  fademonster activemonster;
	public  fadesilence activesilence;
	
	public bool lightcheck = true;
	public bool soundplayed;
	public AudioClip death;
	public AudioClip angry;

	public Vector3 skappos;
	public Vector3 incoming;

	public int spawnlimit;
	
	public bool canMove = true;
	public int wait1 ;
	public int wait2 ;
	public int waitmonster;
	public bool checkmonster;

	public int hearmonster = 1;

	public int chargelight;
	public int chargecount;
	public bool chargeswitch = true;

	public virtual void Awake ()
	{
		fading = FindObjectOfType(typeof(flashscreen)) as flashscreen;
		activesilence = FindObjectOfType(typeof(fadesilence)) as fadesilence;
		activeheart = FindObjectOfType(typeof(fadeheart)) as fadeheart;
		activesound = FindObjectOfType(typeof(fadesound)) as fadesound;
		activemusic = FindObjectOfType(typeof(fademusic)) as fademusic;
		activemonster = FindObjectOfType(typeof(fademonster)) as fademonster;
		activebg = FindObjectOfType(typeof(fadesound_background)) as fadesound_background;
	}

	public virtual void Update ()
	{
		if (canMove == false)
		{
			MouseInput();
		}

		if (checkmonster)
		{
			counting();
		}

		if ( Input.GetKeyDown (KeyCode.F1) )
		{
			Application.LoadLevel (0);
		}
		if ( chargecount == 0 && Input.GetKeyDown (KeyCode.F) )
		{
			lightcheck = !lightcheck;
		}
		// Each lit frame refills ticking to 7, so dark time does not add up across toggles.
		if (lightcheck)
		{
			StartCoroutine (charging());
			soundplayed = false;
			roundTime = 7;
			lastSecond= 0;
			ResetTimer();
		}
		if (!lightcheck)
		{
			StartCoroutine (dieindark ());
			// Clearing these arms charging to run its lockout on the next lit frame.
			chargeswitch = false;

			chargelight = 0;

			ticking -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Bar width is size.x times the remaining fraction: with ticking 3.5, the full texture is 40
	/// of 80 pixels wide.
	/// </summary>
	public virtual void OnGUI()
	{
		if ( chargecount == 0 )
		{
			GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty); 
			GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(ticking / 7), size.y), progressBarFull); 
		}
	}

	/// <summary>
	/// Started every frame while the light is on. The first start after the light comes back on
	/// (chargeswitch false) waits 0.1 s and then about 2 s with chargecount at 1, which hides the bar
	/// and blocks F.
	/// </summary>
	public virtual IEnumerator charging ()
	{
		if ( !chargeswitch )
		{
			chargeswitch = true;
			yield return new WaitForSeconds (0.1f);
			chargecount = 1;
			while ( chargelight < chargecount )
			{
				yield return new WaitForSeconds (2);
				chargelight += 1;
			}
			chargecount = 0;
			chargeswitch = true;
		}
	}

	public virtual void OnTriggerEnter ()
	{
		if ( spawnlimit == 0 )
		{
			activesound.controlmusic = 1;
			activemusic.controlcrazy = 1;
			activebg.controlbg = 2;
			
			// Random.Range with int arguments excludes the maximum, so wait is 4 to 14 and silent
			// is 3 or 4. deathTime keeps this silent even after silence overwrites it.
			wait = Random.Range (4,15) ;
			silent =  Random.Range (3,5) ;
			deathTime = silent;
			
			// waitspawn must start first, because it sets waitmonster before its first yield.
			// silence and hintmonster read that value as soon as they start.
			StartCoroutine (waitspawn());
			StartCoroutine (silence());
			StartCoroutine (hintmonster());
			
			spawnlimit = 1;
		}
	}

	public virtual IEnumerator waitspawn () 
	{
		waitmonster = Random.Range (7,16) ;

		// waitmonster is 7 to 15, so the spawn comes 1.3 s after checkmonster turns on at
		// waitmonster + 4 s.
		yield return new WaitForSeconds (waitmonster + 5.3f);

		GameObject player = GameObject.FindWithTag ("Player");
		skappos += player.transform.position;
		clone = Instantiate(prefab, skappos, player.transform.rotation);
	}

	public virtual IEnumerator hintmonster () 
	{
		yield return new WaitForSeconds (1);

		// Each pass takes 4 s. With waitmonster 15 it runs for hearmonster 1, 2 and 3 (4, 8, 12 <
		// 15).
		while ( hearmonster * 4 < waitmonster )
		{
			// With int arguments this returns 1.
			activemonster.controlmonster = Random.Range (1,2);
			
			yield return new WaitForSeconds (3);

			activemonster.controlmonster = 3; 

			yield return new WaitForSeconds (1);
			hearmonster += 1;
		}
	}

	public virtual IEnumerator silence () 
	{
		// Both branches wait about waitmonster seconds. With wait 10 and waitmonster 13, it counts
		// 10 s, switches to the heart and silence cues, then counts silent = 3 s. With waitmonster
		// 9, it counts 9 s and never switches.
		if ( waitmonster <= wait )
		{
			while ( wait1 < waitmonster )
			{
				yield return new WaitForSeconds (1);
				wait1 += 1 ;
			}
		}
		if ( waitmonster > wait )
		{
			while ( wait1 < wait )
			{
				yield return new WaitForSeconds (1);
				wait1 += 1 ;
			}
			silent = waitmonster - wait;

			activeheart.controlheart = 1;
			activemusic.controlcrazy = 2;
			activesound.controlmusic = 2;
			activesilence.controlsilence = 1;

			while ( wait2 < silent )
			{
				yield return new WaitForSeconds (1);
				wait2 += 1;
			}
		}

		activemonster.controlmonster = 3; 
		
		GameObject playerpos = GameObject.FindWithTag ("Player");
		incoming += playerpos.transform.position;

		yield return new WaitForSeconds (4);
		checkmonster = true;
	}

	/// <summary>
	/// deathLast starts at 0, so the first call drops deathTime by one at once, then by one per new
	/// whole second. With deathTime 3, the light must be off on that first frame and through the
	/// next second. Reaching 0 survives the round.
	/// </summary>
	public virtual void counting()
	{
		deathSecond = Mathf.FloorToInt(Time.time);
		if ((int)deathSecond > deathLast)
		{
			deathTime -= 1;
		}
		if (deathTime > 1 && lightcheck)
		{
			StartCoroutine (die ());
		}
		if (deathTime < 1)
		{
			StartCoroutine (newround());
		}
		deathLast = (int)deathSecond;
	}

	public virtual IEnumerator die () 
	{
		activesound.controlmusic = 2;

		checkmonster = false;
		canMove = false;
		success = 0;
		
		AudioSource.PlayClipAtPoint(death, new Vector3 (5, 1, 2));
		fading.fadeOut();
		yield return new WaitForSeconds (6);
		Application.LoadLevel (Application.loadedLevel);
	}

	public virtual IEnumerator dieindark () 
	{
		if(ticking < 0 && !lightcheck)
		{
			fading.fadeOut();
			yield return new WaitForSeconds (1);
			Application.LoadLevel (Application.loadedLevel); 
		}
	}

	public virtual IEnumerator newround () 
	{
		checkmonster = false;
		
		// In this case silence never set the music to 2, so it is done here.
		if ( waitmonster <= wait )
		{
			activesound.controlmusic = 2;
			activemusic.controlcrazy = 2;
		}
		
		activebg.controlbg = 1;
		activesilence.controlsilence = 2;
		activeheart.controlheart = 2;
		
		yield return new WaitForSeconds (2);

		spawnlimit = 0;
		Destroy((Object)clone);
		
		Destroy (this, 1);
	}

	public virtual void MouseInput ()
	{
		Input.ResetInputAxes();
	}

	public virtual void ResetTimer () 
	{
		ticking = 7;
	}
}
