using UnityEngine;

/// <summary>
/// The player's barrel (silenced) bullets and whether the silencer is on, kept in PlayerPrefs.
/// </summary>
public class PlayerProfile : MonoBehaviour {
	public static PlayerProfile instance;

	public int barrelBullets;

	public bool BarrelBulletsStatusProp
	{
		get { return PlayerPrefs.GetInt("BarrelBulletsStatus", 0) == 1; }
		set
		{
			PlayerPrefs.SetInt("BarrelBulletsStatus", value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	void Awake()
	{
		instance = this;
	}
}
