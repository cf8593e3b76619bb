/*
 * Two glass kinds with default numbering: SINGLE is 0 and DIVIDED is 1.
 */
using UnityEngine;

public enum GlassType
{
	SINGLE,
	DIVIDED
}
