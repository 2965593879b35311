/*
 * Holds one public flag, groundHit, with no behaviour of its own.
 */
using UnityEngine;

public class controlsofPlayer : MonoBehaviour
{
	public bool groundHit;
}
