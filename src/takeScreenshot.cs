/*
 * P toggles pausing through the time scale, and F saves screenshots numbered by a counter kept in
 * player preferences.
 */
using UnityEngine;

public class takeScreenshot : MonoBehaviour
{
	private int i;

	private bool pause;

	private void Start()
	{
		pause = false;
		// A missing key reads as 0, so numbering starts at 1.
		if (PlayerPrefs.GetInt("Screen") == 0)
		{
			PlayerPrefs.SetInt("Screen", 1);
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.P))
		{
			if (!pause)
			{
				pause = true;
				Time.timeScale = 0f;
			}
			else
			{
				pause = false;
				Time.timeScale = 1f;
			}
		}
		// GetKey is true on every frame the key is held, so each such frame saves another file
		// under the next number.
		if (Input.GetKey(KeyCode.F))
		{
			Application.CaptureScreenshot("Screenshot" + PlayerPrefs.GetInt("Screen") + ".png", 2);
			print("Screen = " + PlayerPrefs.GetInt("Screen"));
			PlayerPrefs.SetInt("Screen", PlayerPrefs.GetInt("Screen") + 1);
		}
	}
}
