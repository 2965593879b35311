/*
 * During an active race, each physics step casts rays forward from eventPoint to react to
 * colliders tagged Opponent. A very close opponent at high speed shifts this rider 2 units
 * sideways, and one within 5 units cuts the player rigidbody's forward speed. The script reads
 * sibling PlayerControl and controlsofPlayer components and PlayerControl's static flags. It does
 * nothing while the rider is dead or crashed, before the game starts, or after the lap completes.
 */
using UnityEngine;

public class MotorAnimation : MonoBehaviour
{
	public float RestTime = 5f;

	public Transform player;

	public Transform playerRoot;

	public Transform eventPoint;

	public Transform backHit;

	private controlsofPlayer bikeScript;

	private Vector3 myPosition;

	private Quaternion myRotation;

	private float timer;

	public bool fall;

	public bool stop;

	private int inc;

	private void Start()
	{
		// Caches the player's starting local pose. bikeScript must sit on this same object because
		// its groundHit is read every step.
		myPosition = player.localPosition;
		myRotation = player.localRotation;
		bikeScript = transform.GetComponent<controlsofPlayer>();
	}

	private void FixedUpdate()
	{
		if (!PlayerControl.isdead && !transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame && !transform.GetComponent<PlayerControl>().lapCompletebool)
		{
			// Together, the two calls ease timer toward zero by 0.04 per step.
			timer = Mathf.MoveTowards(timer, 0f, 0.02f);
			timer = Mathf.MoveTowards(timer, 0f, 0.02f);
			Vector3 direction;
			// When the bike is not grounded, the ray is angled downward along (0, -0.25, 1) in
			// eventPoint's local space.
			if (bikeScript.groundHit)
			{
				direction = eventPoint.TransformDirection(Vector3.forward);
			}
			else
			{
				direction = eventPoint.TransformDirection(0f, -0.25f, 1f);
			}
			Debug.DrawRay(eventPoint.position, direction);
			RaycastHit hitInfo;
			if (Physics.Raycast(eventPoint.position, direction, out hitInfo, 0.5f))
			{
				// Speed * 1.5 >= 20 means a speed of at least about 13.33. The x bands move the
				// rider right by 2 from [-2.68, 2.02) and left by 2 from [2.02, 7.2). For example,
				// x = 0 becomes 2 and x = 3 becomes 1, while outside both bands nothing moves.
				if (transform.rigidbody.velocity.magnitude * 1.5f >= 20f && hitInfo.collider.tag == "Opponent")
				{
					if (transform.GetComponent<PlayerControl>().lapCompletebool)
					{
						transform.rigidbody.velocity = Vector3.zero;
						transform.rigidbody.angularVelocity = Vector3.zero;
					}
					else
					{
						if (transform.position.x >= -2.681872f && transform.position.x < 2.019657f)
						{
							transform.position += new Vector3(2f, 0f, 0f);
						}
						else if (transform.position.x < 7.2f && transform.position.x >= 2.019657f)
						{
							transform.position -= new Vector3(2f, 0f, 0f);
						}
					}
				}
			}
			// When this object's z velocity is 10 or more, the 5-unit ray subtracts 10 from the
			// player rigidbody's z velocity. For example, 14 drops to 4.
			if (Physics.Raycast(eventPoint.position, direction, out hitInfo, 5f) && hitInfo.collider.tag == "Opponent")
			{
				if (transform.GetComponent<PlayerControl>().lapCompletebool)
				{
					transform.rigidbody.velocity = Vector3.zero;
					transform.rigidbody.angularVelocity = Vector3.zero;
				}
				else if (transform.rigidbody.velocity.z >= 10f)
				{
					player.rigidbody.velocity -= new Vector3(0f, 0f, 10f);
				}
			}
			Debug.DrawRay(backHit.position, Vector3.back, Color.red);
		}
	}
}
