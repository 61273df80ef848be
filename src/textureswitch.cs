/*
 * Swaps the renderer's main texture on request through the textures field. A value of 1 plays a
 * short flicker that alternates Texture1 and Texture2 and ends on Texture2. A value of 2 sets
 * Texture3 at once. Both paths reset the field to 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class textureswitch : MonoBehaviour
{
	public Texture2D Texture1;
	public Texture2D Texture2;
	public Texture2D Texture3;
	public int textures;
	
	public virtual void Update()
	{
		if (this.textures == 1)
		{
			// Reset at once, so each setting to 1 starts one flicker of about 0.15 seconds.
			this.StartCoroutine(this.switcher());
			this.textures = 0;
		}
		if (this.textures == 2)
		{
			// switchback clears the field itself, so Texture3 is applied only once.
			this.switchback();
		}
	}
	
	public virtual IEnumerator switcher()
	{
		this.renderer.material.mainTexture = this.Texture1;
		yield return new WaitForSeconds(0.05f);
		this.renderer.material.mainTexture = this.Texture2;
		yield return new WaitForSeconds(0.05f);
		this.renderer.material.mainTexture = this.Texture1;
		yield return new WaitForSeconds(0.05f);
		this.renderer.material.mainTexture = this.Texture2;
		this.textures = 0;
	}
	
	public virtual void switchback()
	{
		this.renderer.material.mainTexture = this.Texture3;
		this.textures = 0;
	}
}
