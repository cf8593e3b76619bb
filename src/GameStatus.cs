/*
 * Serializable game states numbered from one, so Playing is 1 and Failed is 8.
 */
using UnityEngine;

[System.Serializable]
public enum GameStatus
{
	Playing=1,
	Pause,
	defaultStatus,
	Resume,
	Restart,
	Clear,
	Delay,
	Failed
}
