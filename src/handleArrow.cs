/*
 * Sets the shared static start flag when its Start message runs.
 */
using UnityEngine;

public class handleArrow : MonoBehaviour
{
	public static bool start;

	private void Start()
	{
		start = true;
	}
}
