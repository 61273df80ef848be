using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The crazy music. Set controlcrazy to 1 to fade in or 2 to fade out; Update starts the fade once and
/// resets it to 0.
/// </summary>
[Serializable]
public class fademusic : MonoBehaviour
{
	public int controlcrazy;
	public float fadeTime;
	
	public fademusic()
	{
		this.fadeTime = 2f;
	}
	
	public virtual void Update()
	{
		if (this.controlcrazy == 1)
		{
			this.StartCoroutine(this.FadeCrazy(this.fadeTime, Fade.In));
			this.controlcrazy = 0;
		}
		if (this.controlcrazy == 2)
		{
			this.StartCoroutine(this.FadeCrazy(this.fadeTime, Fade.Out));
			this.controlcrazy = 0;
		}
	}
	
	public virtual IEnumerator FadeCrazy(float timer, Fade fadeType)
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
