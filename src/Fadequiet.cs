/*
 * Fade direction with two values, In as 0, Out as 1.
 */
using System;

[Serializable]
public enum Fadequiet : int
{
	In = 0,
	Out = 1,
}
