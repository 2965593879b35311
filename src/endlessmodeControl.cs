/*
 * Holds only a public crash flag and has no behaviour.
 */
using UnityEngine;

public class endlessmodeControl : MonoBehaviour
{
	public bool crash;
}
