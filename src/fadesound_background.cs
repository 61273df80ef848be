/*
 * Fades the attached audio source's volume between 0 and 1. Start sets controlbg to 1, so the
 * first Update begins a fade in, and setting controlbg to 2 later starts a fade out.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fadesound_background : MonoBehaviour
{
	public int controlbg;
	public float fadeTime;
	
	public fadesound_background()
	{
		this.fadeTime = 2f;
	}
	
	public virtual void Start()
	{
		this.controlbg = 1;
	}
	
	public virtual void Update()
	{
		if (this.controlbg == 1)
		{
			this.StartCoroutine(this.FadeBG(this.fadeTime, Fade.In));
			this.controlbg = 0;
		}
		if (this.controlbg == 2)
		{
			this.StartCoroutine(this.FadeBG(this.fadeTime, Fade.Out));
			this.controlbg = 0;
		}
	}
	
	public virtual IEnumerator FadeBG(float timer, Fade fadeType)
	{
		float start = fadeType != Fade.In ? 1f : 0;
		float end = fadeType != Fade.In ? 0 : 1f;
		float i = 0;
		float step = 1 / timer;
		while (i <= 1f)
		{
			i += step * Time.deltaTime;
			// Lerp clamps i to 1, so the last step lands on end even when i overshoots.
			this.audio.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}
}
