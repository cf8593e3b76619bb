/*
 * Selects one of three display units: HOURS is 0, MINUTS is 1 and SECONDS is 2.
 */
using UnityEngine;

public enum dispType
{
	HOURS,
	MINUTS,
	SECONDS
}
