/*
 * Toggles light2 and plays a random clip from flashSound2 when F is pressed, but only while the
 * scene's enemyspawn4 reports a chargecount of zero.
 */
using System;
using UnityEngine;

[Serializable]
public class lightswitch2 : MonoBehaviour
{
	public Light light2;
	public enemyspawn4 lightcontrol2;
	public AudioClip[] flashSound2;
	
	public virtual void Awake()
	{
		this.lightcontrol2 = ((enemyspawn4) UnityEngine.Object.FindObjectOfType(typeof(enemyspawn4)));
	}
	
	public virtual void Update()
	{
		if (this.lightcontrol2.chargecount == 0)
		{
			if (Input.GetKeyDown(KeyCode.F))
			{
				this.light2.enabled = !this.light2.enabled;
				// Range with int bounds excludes the upper bound, so any index in the array can be
				// picked.
				AudioClip flash2 = this.flashSound2[UnityEngine.Random.Range(0, this.flashSound2.Length)];
				this.audio.clip = flash2;
				this.audio.Play();
			}
		}
	}
}
