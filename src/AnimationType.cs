/*
 * Animation states numbered from one, so idle is 1 and die is 7.
 */
using UnityEngine;

public enum AnimationType
{
	idle=1,
	walk,
	run,
	fire,
	reload,
	hit,
	die
}
