using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The silence. Set controlsilence to 1 to fade in or 2 to fade out; Update starts the fade once and
/// resets it to 0.
/// </summary>
[Serializable]
public class fadesilence : MonoBehaviour
{
	public int controlsilence;
	public float fadeTime;
	
	public fadesilence()
	{
		this.fadeTime = 2f;
	}
	
	public virtual void Update()
	{
		if (this.controlsilence == 1)
		{
			this.StartCoroutine(this.FadeSilence(this.fadeTime, Fade.In));
			this.controlsilence = 0;
		}
		if (this.controlsilence == 2)
		{
			this.StartCoroutine(this.FadeSilence(this.fadeTime, Fade.Out));
			this.controlsilence = 0;
		}
	}
	
	public virtual IEnumerator FadeSilence(float timer, Fade fadeType)
	{
		float start = fadeType != Fade.In ? 1f : 0;
		float end = fadeType != Fade.In ? 0 : 1f;
		float i = 0;
		float step = 1 / timer;
		while (i <= 1f)
		{
			i += step * Time.deltaTime;
			this.audio.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}
}
