/*
 * Fades the attached audio source's volume between 0 and 0.2. Setting controlmusic to 1 or 2 makes
 * the next Update start a fade in or a fade out and reset the flag to 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fadesound : MonoBehaviour
{
	public int controlmusic;
	public float fadeTime;
	
	public fadesound()
	{
		this.fadeTime = 2f;
	}
	
	public virtual void Update()
	{
		if (this.controlmusic == 1)
		{
			this.StartCoroutine(this.FadeEvent(this.fadeTime, Fade.In));
			this.controlmusic = 0;
		}
		if (this.controlmusic == 2)
		{
			this.StartCoroutine(this.FadeEvent(this.fadeTime, Fade.Out));
			this.controlmusic = 0;
		}
	}
	
	public virtual IEnumerator FadeEvent(float timer, Fade fadeType)
	{
		float start = fadeType != Fade.In ? 0.2f : 0;
		float end = fadeType != Fade.In ? 0 : 0.2f;
		float i = 0;
		// With fadeTime 2, i gains 0.5 per second, so the fade lasts about two seconds.
		float step = 1 / timer;
		while (i <= 1f)
		{
			i += step * Time.deltaTime;
			this.audio.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}
}
