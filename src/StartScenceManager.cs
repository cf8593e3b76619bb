using UnityEngine;

/// <summary>
/// Ends the opening sniper show and runs the helicopter explosion.
/// </summary>
public class StartScenceManager : MonoBehaviour {
	public static StartScenceManager instance;

	public GameObject skipButton;
	public Camera sniperCamera;
	public GameObject explosion;
	public GameObject helicopter;

	void Awake()
	{
		instance = this;
		// Each level load starts the show anew.
		GameStartManger.sniperShowEnd = false;
	}

	public void StartNow()
	{
		GameStartManger.sniperShowEnd = true;
		skipButton.SetActive(false);
		sniperCamera.enabled = false;
		GHQCommunication.instance.UnLockControls();
	}

	public void HeliExplosion()
	{
		explosion.SetActive(true);
		helicopter.SetActive(false);
		GHQCommunication.instance.UpdateHeliInstructionQueue();
	}
}
