/*
 * Toggles a pause menu with the Submit button. It freezes game time through Time.timeScale and
 * keeps the state in a static flag that other code can read.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class pausemenu : MonoBehaviour
{
	public static bool GameIsPaused;

	public GameObject pausedmenu;

	public Button primaryButton;

	private void Start()
	{
		// The menu is shown briefly so its button can take selection, then hidden again.
		pausedmenu.SetActive(true);
		primaryButton.Select();
		pausedmenu.SetActive(false);
		Time.timeScale = 1f;
		GameIsPaused = false;
	}

	private void Update()
	{
		if (Input.GetButtonDown("Submit"))
		{
			if (GameIsPaused)
			{
				Resume();
			}
			else
			{
				pause();
			}
		}
	}

	public void Resume()
	{
		pausedmenu.SetActive(false);
		Time.timeScale = 1f;
		GameIsPaused = false;
	}

	private void pause()
	{
		pausedmenu.SetActive(true);
		primaryButton.Select();
		Time.timeScale = 0f;
		GameIsPaused = true;
	}
}
