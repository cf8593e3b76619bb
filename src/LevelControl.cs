using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the level's panels and applies each game status change to them and to the time scale.
/// </summary>
public class LevelControl : MonoBehaviour {
	public static LevelControl instance;

	/// <summary>
	/// While set, GameStatusChange does nothing. Failed and Clear set it.
	/// </summary>
	public bool locked;
	public Text videoDialogStatusText;
	public Text delayStatusText;

	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject gameCompletePanel;
	public GameObject videoDialogPanel;
	public GameObject mapPanel;

	void Awake()
	{
		instance = this;
	}

	public void GameStatusChange(GameStatus status)
	{
		if (locked)
			return;
		switch (status)
		{
		case GameStatus.Pause:
			pausePanel.SetActive(true);
			Time.timeScale = 0f;
			break;
		case GameStatus.Resume:
		case GameStatus.Playing:
			pausePanel.SetActive(false);
			Time.timeScale = 1f;
			break;
		case GameStatus.Restart:
			Time.timeScale = 1f;
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			break;
		case GameStatus.Failed:
			gameOverPanel.SetActive(true);
			locked = true;
			break;
		case GameStatus.Clear:
			gameCompletePanel.SetActive(true);
			locked = true;
			break;
		case GameStatus.Delay:
			// The revive countdown in GUIEvents.AddDelay runs on scaled time, so time must flow.
			pausePanel.SetActive(false);
			gameOverPanel.SetActive(false);
			videoDialogPanel.SetActive(false);
			Time.timeScale = 1f;
			break;
		}
	}

	/// <summary>
	/// menu false asks the menu to reopen on the level map.
	/// </summary>
	public void MenuButton_Click(bool menu)
	{
		Time.timeScale = 1f;
		if (!menu)
			PlayerPrefs.SetString("MenuWindow", "Level");
		SceneManager.LoadScene(1);
	}

	public void MapButton_Click(bool show)
	{
		mapPanel.SetActive(show);
	}

	public void VideoDialog(bool show)
	{
		videoDialogPanel.SetActive(show);
	}
}
