using UnityEngine;

/// <summary>
/// Knows how many levels are unlocked, which one is selected, and starts loading it.
/// </summary>
public class GUIlevelManager : MonoBehaviour {
	public static GUIlevelManager instance;

	/// <summary>
	/// Build index of each level's scene; level n is at n - 1.
	/// </summary>
	public int[] levelScenes;

	/// <summary>
	/// 0 means no level is selected.
	/// </summary>
	int selectedLevel;

	public int NumberOfUnlockedLevels
	{
		get { return PlayerPrefs.GetInt("UnlockedLevel"); }
	}

	void Awake()
	{
		instance = this;
		// Level completions only raise an existing key, so it is created here.
		if (!PlayerPrefs.HasKey("UnlockedLevel"))
		{
			PlayerPrefs.SetInt("UnlockedLevel", 1);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// 0 or a level that is not unlocked leaves no level selected.
	/// </summary>
	public void selectLevel(int n)
	{
		if (n >= 1 && n <= NumberOfUnlockedLevels)
			selectedLevel = n;
		else
			selectedLevel = 0;
	}

	public AsyncOperation loadSelectedLevel()
	{
		if (selectedLevel == 0)
			return null;
		return Application.LoadLevelAsync(levelScenes[selectedLevel - 1]);
	}
}
