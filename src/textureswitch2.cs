/*
 * Swaps the renderer's main texture on request through the textures2 field. A value of 1 plays a
 * short flicker that alternates Texture1 and Texture2 and ends on Texture2. A value of 2 sets
 * Texture3 at once. Both paths reset the field to 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class textureswitch2 : MonoBehaviour
{
	public Texture2D Texture1;
	public Texture2D Texture2;
	public Texture2D Texture3;
	public int textures2;
	
	public virtual void Update()
	{
		if (this.textures2 == 1)
		{
			// Reset at once, so each setting to 1 starts one flicker.
			this.StartCoroutine(this.switcher2());
			this.textures2 = 0;
		}
		if (this.textures2 == 2)
		{
			// switchback2 clears the field itself, so Texture3 is applied only once.
			this.switchback2();
		}
	}
	
	public virtual IEnumerator switcher2()
	{
		this.renderer.material.mainTexture = this.Texture1;
		// Each wait is 0.05 seconds, so the four texture changes span about 0.15 seconds.
		yield return new WaitForSeconds(0.05f);
		this.renderer.material.mainTexture = this.Texture2;
		yield return new WaitForSeconds(0.05f);
		this.renderer.material.mainTexture = this.Texture1;
		yield return new WaitForSeconds(0.05f);
		this.renderer.material.mainTexture = this.Texture2;
		this.textures2 = 0;
	}
	
	public virtual void switchback2()
	{
		this.renderer.material.mainTexture = this.Texture3;
		this.textures2 = 0;
	}
}
