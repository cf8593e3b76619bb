/*
 * Serializable choice between two motion modes: WalkCycle is 0 and Grounded is 1.
 */
using UnityEngine;

[System.Serializable]
public enum MotionType
{
	WalkCycle,
	Grounded
}
