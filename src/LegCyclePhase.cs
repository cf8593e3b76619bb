/*
 * Four leg cycle phases, from Stance at 0 through Lift and Flight to Land at 3.
 */
using UnityEngine;

public enum LegCyclePhase
{
	Stance,
	Lift,
	Flight,
	Land
}
