/*
 * Start resets the shared isdead flag to false and sets startGame true.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	public static bool isdead;

	public static bool startGame;

	public bool crash;

	public bool lapCompletebool;

	private void Start()
	{
		isdead = false;
		startGame = true;
	}
}
