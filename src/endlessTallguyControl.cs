/*
 * Start sets the shared startGame flag; crash is a per-object public flag.
 */
using UnityEngine;

public class endlessTallguyControl : MonoBehaviour
{
	public static bool startGame;

	public bool crash;

	private void Start()
	{
		startGame = true;
	}
}
