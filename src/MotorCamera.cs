/*
 * Chase camera that, while followPlayer is set, eases its yaw toward the target's and sits at
 * distance from a pivot 3 units above the target. It moves closer when geometry in lineOfSightMask
 * is in the way. The public static flags reverse, followPlayer and afterboost switch the viewing
 * side, turn following on or off, and shrink distance back to 8.
 */
using UnityEngine;

public class MotorCamera : MonoBehaviour
{
	public static bool reverse;

	public Transform target;

	public Transform player;

	public float smooth = 0.3f;

	public float distance = 5f;

	public float haight = 5f;

	public float Angle = 20f;

	private float yVelocity;

	private float xVelocity;

	public LayerMask lineOfSightMask;

	public static int Switch;

	private float backAngle;

	public static bool afterboost;

	public static bool followPlayer;

	private void Start()
	{
		reverse = false;
		// Loaded scene names that contain "scene" (case-sensitive) start with following off.
		if (Application.loadedLevelName.Contains("scene"))
		{
			followPlayer = false;
		}
		else
		{
			followPlayer = true;
		}
	}

	private void Update()
	{
		if (followPlayer)
		{
			if (reverse)
			{
				backAngle = 0f;
			}
			else
			{
				// reverse chooses between the target's yaw plus 180 and the target's yaw itself,
				// so toggling it swings the camera to the opposite side.
				backAngle = 180f;
			}
			float y = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y + backAngle, ref yVelocity, smooth);
			float x = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
			// Pitch is fixed at 28.955 degrees; only yaw is smoothed.
			transform.eulerAngles = new Vector3(28.955f, y, 0f);
			Vector3 direction = transform.rotation * -Vector3.forward;
			float d = AdjustLineOfSight(target.position + new Vector3(0f, 3f, 0f), direction);
			// With distance 5 and a masked wall 3.2 units behind the pivot, AdjustLineOfSight
			// returns the hit distance and the camera sits 3.2 from the pivot.
			transform.position = target.position + new Vector3(0f, 3f, 0f) + direction * d;
		}
	}

	private void FixedUpdate()
	{
		if (afterboost)
		{
			// Shrinks distance by 0.05 per physics step, for example from 9 to 8 in about 20
			// steps, then restores normal time. If distance is already 8 or less, the reset
			// happens on the first step.
			if (distance > 8f)
			{
				distance -= 0.05f;
			}
			if (distance <= 8f)
			{
				Time.timeScale = 1f;
				afterboost = false;
			}
		}
	}

	private float AdjustLineOfSight(Vector3 target, Vector3 direction)
	{
		RaycastHit raycastHit;
		if (Physics.Raycast(target, direction, out raycastHit, distance, lineOfSightMask.value))
		{
			return raycastHit.distance;
		}
		return distance;
	}
}
