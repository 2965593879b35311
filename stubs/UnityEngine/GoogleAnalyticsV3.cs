// Stand-in for the analytics plug-in: it sends nothing and prints what it is asked to log.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	private void Awake()
	{
		GoogleAnalyticsV3.instance = this;
	}

	public void LogScreen(string title)
	{
		MonoBehaviour.print("analytics screen: " + title);
	}

	public void StartSession()
	{
		MonoBehaviour.print("analytics session started");
	}
}
