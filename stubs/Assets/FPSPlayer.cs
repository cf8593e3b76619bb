// Replaces the outside FPSPlayer script (the player's health and zoom): a small working
// replacement written from its callers here. Sits on the player beside InputControl.
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 1000f;
	public float maximumHitPoints = 1000f;
	public bool dead;
	public bool zoomed;
	InputControl input;

	void Awake () {
		input = GetComponent<InputControl>();
	}

	void Update () {
		zoomed = input.zoomHold;
	}

	/// <summary>
	/// Lowers hitPoints; at 0 or below the player is dead and the level fails. Ignored while dead.
	/// </summary>
	public void ApplyDamage (float damage) {
		if (dead) return;
		hitPoints -= damage;
		if (hitPoints <= 0) {
			dead = true;
			LevelControl.instance.GameStatusChange(GameStatus.Failed);
		}
	}
}
