/*
 * Direction flag for a fade: In is 0, Out is 1.
 */
using System;

[Serializable]
public enum Fade : int
{
	In = 0,
	Out = 1,
}
