/*
 * Runs one timed scare after the player enters this object's trigger. Sound controls on the fade
 * components found in Awake are switched at set times, and a prefab is spawned near the player.
 * Once checkmonster is on, having the light (toggled with F) on kills the player, while staying
 * dark too long reloads the scene. Update counts both timers in whole seconds of Time.time.
 * Surviving the check restores the sound controls and removes the clone and this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemyspawn2 : MonoBehaviour 
{
	public int roundTime = 7;
	public object thisSecond;
	public int lastSecond;

	public int deathTime;
	public object deathSecond;
	public int deathLast;

	public GameObject prefab;

	public int wait ;
	public int random;
	public int silent;

	public object clone;

	public int success = 1;

	public  flashscreen fading;
	public  fadesound activesound;
	public  fadesound_background activebg;
	public  fadeheart activeheart;
	public  fadesilence activesilence;
	
	public bool lightcheck = true;
	public bool soundplayed;
	public AudioClip death;

	public Vector3 skappos;

	public int spawnlimit;
	
	public bool canMove = true;
	public int wait1 ;
	public int wait2 ;

	public bool checkmonster;

	public virtual void Awake ()
	{
		fading = FindObjectOfType(typeof(flashscreen)) as flashscreen;
		activesilence = FindObjectOfType(typeof(fadesilence)) as fadesilence;
		activeheart = FindObjectOfType(typeof(fadeheart)) as fadeheart;
		activesound = FindObjectOfType(typeof(fadesound)) as fadesound;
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
			Application.LoadLevel (1);
		}
		if ( Input.GetKeyDown (KeyCode.F) )
		{
			lightcheck = !lightcheck;
		}
		// While the light is on, roundTime is held at 7 and lastSecond at 0. The first dark frame
		// therefore already counts as a new second and drops roundTime to 6.
		if (lightcheck)
		{
			soundplayed = false;
			roundTime = 7;
			lastSecond= 0;
		}
		if (!lightcheck)
		{
			StartCoroutine (dieindark ());
		}
	}

	public virtual void OnTriggerEnter ()
	{
		if ( spawnlimit == 0 )
		{
			activesound.controlmusic = 1;
			activebg.controlbg = 2;
			
			// With these values the silence phase ends 14 s after entry (10 one-second waits, then
			// 4). The spawn comes at 15 s.
			wait = 10 ;
			silent =  4 ;
			random = wait - 3;
			deathTime = silent;
			
			StartCoroutine (waitspawn());
			StartCoroutine (silence());
			
			spawnlimit = 1;
		}
	}

	public virtual IEnumerator waitspawn () 
	{
		yield return new WaitForSeconds (wait + silent +1);

		GameObject player = GameObject.FindWithTag ("Player");
		// skappos is added to rather than replaced, so the spawn point is its serialized offset
		// plus the player's position.
		skappos += player.transform.position;
		clone = Instantiate(prefab, skappos, player.transform.rotation);
	}

	public virtual IEnumerator silence () 
	{
		while ( wait1 < wait )
		{
			yield return new WaitForSeconds (1);
			wait1 += 1 ;
		}

		activeheart.controlheart = 1;
		activesound.controlmusic = 2;
		activesilence.controlsilence = 1;
		while ( wait2 < silent )
		{
			yield return new WaitForSeconds (1);
			wait2 += 1;
		}
		checkmonster = true;
	}

	/// <summary>
	/// deathLast starts at 0, so the first call drops deathTime from 4 to 3 at once, then by one
	/// per new whole second. The light must be off while deathTime is above 1, and reaching 0
	/// survives the round.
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
		thisSecond= Mathf.FloorToInt(Time.time);
		
		if ((int)thisSecond > lastSecond)
		{
			roundTime -= 1;
		}
		// Once roundTime is below 1 with the light still off, the screen fades and the scene
		// reloads after 2 s.
		if(roundTime < 1 && !lightcheck)
		{
			fading.fadeOut();
			yield return new WaitForSeconds (2);
			Application.LoadLevel (Application.loadedLevel);
		}
		lastSecond = (int)thisSecond;
	}

	public virtual IEnumerator newround () 
	{
		checkmonster = false;
		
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
}
