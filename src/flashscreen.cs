using System;
using UnityEngine;

/// <summary>
/// Draws a full-screen texture that starts opaque and fades to clear.
/// </summary>
[Serializable]
public class flashscreen : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	public int drawDepth;
	private float alpha;
	private int fadeDir;
	
	public flashscreen()
	{
		this.fadeSpeed = 0.01f;
		this.drawDepth = -1000;
		this.alpha = 1f;
		this.fadeDir = -1;
	}
	
	public virtual void OnGUI()
	{
		// alpha changes by fadeSpeed per second, so 0.01 takes about 100 seconds to fade fully;
		// OnGUI runs for several events each frame, so alpha moves on the repaint alone.
		if (Event.current.type == EventType.Repaint)
		{
			this.alpha = this.alpha + this.fadeDir * this.fadeSpeed * Time.deltaTime;
			this.alpha = Mathf.Clamp01(this.alpha);
		}
		Color guiColor = GUI.color;
		guiColor.a = this.alpha;
		GUI.color = guiColor;
		// A drawDepth of -1000 draws this above GUI with higher depth.
		GUI.depth = this.drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.fadeOutTexture);
	}
	
	public virtual void fadeIn()
	{
		this.fadeDir = -1;
	}
	
	public virtual void fadeOut()
	{
		this.fadeDir = 1;
	}
	
	public virtual void Start()
	{
		this.alpha = 1;
		this.fadeIn();
	}
}
