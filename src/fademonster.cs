using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The growl. Set controlmonster to 1 to fade in or 3 to fade out; Update starts the fade once and
/// resets it to 0.
/// </summary>
[Serializable]
public class fademonster : MonoBehaviour
{
	public int controlmonster;
	public float fadeTime;
	
	public fademonster()
	{
		this.fadeTime = 2f;
	}
	
	public virtual void Update()
	{
		if (this.controlmonster == 1)
		{
			this.StartCoroutine(this.FadeMonster(this.fadeTime, Fade.In));
			this.controlmonster = 0;
		}
		if (this.controlmonster == 3)
		{
			this.StartCoroutine(this.FadeMonster(this.fadeTime, Fade.Out));
			this.controlmonster = 0;
		}
	}
	
	public virtual IEnumerator FadeMonster(float timer, Fade fadeType)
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
