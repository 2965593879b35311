/*
 * Hides bikes at scene start according to the saved KnockOutLevel.
 */
using UnityEngine;

public class ObjectController : MonoBehaviour
{
	public Transform bike1;

	public Transform bike2;

	public Transform bike3;

	public Transform bike4;

	public Transform bike5;

	private int level;

	private void Start()
	{
		// The checks are cumulative from bike5 downward. Level 3 hides bike5 and bike4, level 5 or
		// more hides every bike except bike1, and 0 or 1 hides none.
		level = PlayerPrefs.GetInt("KnockOutLevel");
		if (level >= 2)
		{
			bike5.active = false;
		}
		if (level >= 3)
		{
			bike4.active = false;
		}
		if (level >= 4)
		{
			bike3.active = false;
		}
		if (level >= 5)
		{
			bike2.active = false;
		}
	}
}
