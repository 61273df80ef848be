using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The heartbeat. Set controlheart to 1 to fade in or 2 to fade out; Update starts the fade once and
/// resets it to 0.
/// </summary>
[Serializable]
public class fadeheart : MonoBehaviour
{
	public int controlheart;
	public float fadeTime;
	
	public fadeheart()
	{
		this.fadeTime = 2f;
	}
	
	public virtual void Update()
	{
		if (this.controlheart == 1)
		{
			this.StartCoroutine(this.FadeHeart(this.fadeTime, Fade.In));
			this.controlheart = 0;
		}
		if (this.controlheart == 2)
		{
			this.StartCoroutine(this.FadeHeart(this.fadeTime, Fade.Out));
			this.controlheart = 0;
		}
	}
	
	public virtual IEnumerator FadeHeart(float timer, Fade fadeType)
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
