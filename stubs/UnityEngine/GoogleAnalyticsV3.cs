// Stand-in for the analytics plug-in: it sends nothing and prints what it is asked to log.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	private void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		print("analytics screen: " + title);
	}

	public void StartSession()
	{
		print("analytics session started");
	}
}
