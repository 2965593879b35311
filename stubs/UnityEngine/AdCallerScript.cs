// Stand-in for the ad network's caller on "AdCallerObject": it shows no ad of its own, and
// destroyBanner takes the banner down and prints a line.
using UnityEngine;

public class AdCallerScript : MonoBehaviour
{
	public bool banner = true;

	public void destroyBanner()
	{
		banner = false;
		print("banner destroyed");
	}
}
