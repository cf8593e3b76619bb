using UnityEngine;

/// <summary>
/// Shows and hides the health recovery panel.
/// </summary>
public class HealthScript : MonoBehaviour {
	public static HealthScript instance;

	public GameObject healthPanel;

	void Awake()
	{
		instance = this;
	}

	public void HealthRecoveryDialog(bool show)
	{
		healthPanel.SetActive(show);
	}
}
