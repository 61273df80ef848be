/*
 * Toggles light1 and plays a random clip from flashSound when F is pressed, but only while the
 * scene's enemyspawn3 reports a chargecount of zero.
 */
using System;
using UnityEngine;

[Serializable]
public class lightswitch : MonoBehaviour
{
	public Light light1;
	public enemyspawn3 lightcontrol;
	public AudioClip[] flashSound;
	
	public virtual void Awake()
	{
		this.lightcontrol = ((enemyspawn3) UnityEngine.Object.FindObjectOfType(typeof(enemyspawn3)));
	}
	
	public virtual void Update()
	{
		if (this.lightcontrol.chargecount == 0)
		{
			if (Input.GetKeyDown(KeyCode.F))
			{
				this.light1.enabled = !this.light1.enabled;
				// Range with int bounds excludes the upper bound, so any index in the array can be
				// picked.
				AudioClip flash = this.flashSound[UnityEngine.Random.Range(0, this.flashSound.Length)];
				this.audio.clip = flash;
				this.audio.Play();
			}
		}
	}
}
