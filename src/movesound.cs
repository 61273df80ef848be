/*
 * Setting movementcontrol to 1 moves thisobject once to theplayer's position on the next Update,
 * and then the flag is cleared.
 */
using System;
using UnityEngine;

[Serializable]
public class movesound : MonoBehaviour
{
	public Transform theplayer;
	public Transform thisobject;
	public int movementcontrol;
	
	public virtual void Update()
	{
		if (this.movementcontrol == 1)
		{
			this.thisobject.position = this.theplayer.position;
			this.movementcontrol = 0;
		}
	}
}
