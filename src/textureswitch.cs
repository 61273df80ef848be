using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// textures 1 flickers between Texture1 and Texture2; 2 sets Texture3.
/// </summary>
[Serializable]
public class textureswitch : MonoBehaviour
{
	public Texture2D Texture1;
	public Texture2D Texture2;
	public Texture2D Texture3;
	public int textures;
	
	public textureswitch()
	{
	}
	
	public virtual void Update()
	{
		if (this.textures == 1)
		{
			// This starts a new coroutine every frame until switcher resets textures to 0, about
			// 0.15 seconds later.
			this.StartCoroutine(this.switcher());
		}
		if (this.textures == 2)
		{
			this.switchback();
		}
	}
	
	public virtual IEnumerator switcher()
	{
		this.renderer.material.mainTexture = this.Texture1;
		// Three 0.05-second waits make the flicker last about 0.15 seconds and end on Texture2.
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
	
	public virtual void Main()
	{
	}
}
