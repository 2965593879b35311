/*
 * Runs an opponent rider in the endless scenes. FixedUpdate holds it a short gap ahead of the
 * player, nudges it back into its lane, spins its wheels and restores the race animation. Update
 * casts short side rays, and when a Player-tagged collider is beside it, randomly starts an attack
 * or a punch. The attackOnce and punchOnce gates and isAttacking are cleared by attackOn and
 * punchOn after each clip's length, so each move plays once before it can repeat.
 */
using UnityEngine;

public class Opponentendless : MonoBehaviour
{
	public Transform player;

	public Transform opponent;

	public bool crashed;

	private bool playerCrashed;

	private bool start;

	public AnimationClip punch;

	public AnimationClip idle;

	public AnimationClip attack;

	public AnimationClip stunt;

	public AnimationClip race;

	private bool attackOnce;

	private bool punchOnce;

	public bool isAttacking;

	public bool unstability;

	public Transform wheelFL;

	public Transform wheelRL;

	private bool left;

	private bool right;

	private float xposition;

	private void Start()
	{
		left = right = false;
		crashed = false;
		isAttacking = false;
		unstability = false;
		attackOnce = true;
		punchOnce = true;
		// Each clip gets its own layer, race starts at once, and punch and attack play at double
		// speed.
		opponent.animation[punch.name].layer = 1;
		opponent.animation[attack.name].layer = 2;
		opponent.animation[stunt.name].layer = 3;
		opponent.animation[race.name].layer = 4;
		opponent.animation.Play(race.name, PlayMode.StopAll);
		opponent.animation[punch.name].speed = 2f;
		opponent.animation[attack.name].speed = 2f;
		xposition = transform.position.x;
		// Lane side is found by exact float equality with these two x values. An opponent placed
		// anywhere else gets neither flag and is never lane-corrected.
		if (xposition == 7.462253f)
		{
			right = true;
		}
		else if (xposition == -1.648953f)
		{
			left = true;
		}
	}

	private void FixedUpdate()
	{
		if (handleArrow.start && !crashed)
		{
			// start is assigned only in heavybikeGame, so in endlessMode it stays false and the
			// lane corrections below never run there.
			if (Application.loadedLevelName.Equals("endlessMode"))
			{
				playerCrashed = player.GetComponent<endlessmodeControl>().crash;
			}
			if (Application.loadedLevelName.Equals("heavybikeGame"))
			{
				start = endlessTallguyControl.startGame;
				playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
			}
			// Pulls the opponent back 1 unit per step while it is 2 to 5 units ahead. For example,
			// a gap of 4 becomes 3, then 2, then 1, and then stops.
			if (transform.position.z - player.position.z >= 2f && transform.position.z - player.position.z <= 5f && !playerCrashed)
			{
				transform.position -= Vector3.forward;
			}
			// Nudges the opponent inward by 0.1 per step until it passes -1.8 on the left or 7.6
			// on the right.
			if (start && left && transform.position.x <= -1.8f)
			{
				transform.position += new Vector3(0.1f, 0f, 0f);
			}
			if (start && right && transform.position.x >= 7.6f)
			{
				transform.position -= new Vector3(0.1f, 0f, 0f);
			}
			// Turns each wheel 1000 degrees per second about its local z axis.
			wheelFL.Rotate(0f, 0f, 1000f * Time.deltaTime);
			wheelRL.Rotate(0f, 0f, 1000f * Time.deltaTime);
			if (!crashed && !isAttacking && !unstability)
			{
				opponent.animation.Play(race.name, PlayMode.StopAll);
			}
		}
		// This check sits outside the main block, so a crashed opponent is held still on every
		// step.
		if (crashed)
		{
			transform.rigidbody.velocity = Vector3.zero;
			transform.rigidbody.angularVelocity = Vector3.zero;
		}
	}

	private void Update()
	{
		// Uses the crash state read in the last FixedUpdate.
		if (playerCrashed)
		{
			return;
		}
		RaycastHit hitInfo;
		Debug.DrawRay(opponent.position + new Vector3(0.4f, 1f, 0f), Vector3.right * 1.5f, Color.red);
		// The ray starts 0.4 right of and 1 above the opponent and reaches 1.5 units. The tag test
		// uses Contains, so any tag containing "Player" matches.
		if (Physics.Raycast(opponent.position + new Vector3(0.4f, 1f, 0f), Vector3.right, out hitInfo, 1.5f))
		{
			Debug.DrawRay(opponent.position, Vector3.right, Color.red);
			if (hitInfo.collider.tag.Contains("Player"))
			{
				// Integer Range excludes its maximum, so move is 0 or 1 with equal chance.
				int move = Random.Range(0, 2);
				if (move == 0)
				{
					// isAttacking is set even when the gate is closed, which stops FixedUpdate
					// from replaying race.
					isAttacking = true;
					if (attackOnce)
					{
						attackOnce = false;
						// Mirrors the model on x, so an attack to the right plays with positive x
						// scale and a punch to the right with negative. The left-side branch below
						// uses the opposite signs, and the ±1.5 thresholds expect a scale
						// magnitude of at least 1.5.
						if (transform.localScale.x <= -1.5f)
						{
							Vector3 localScale = transform.localScale;
							localScale.x *= -1f;
							transform.localScale = localScale;
						}
						Invoke("attackOn", attack.length);
						opponent.animation.Play(attack.name, PlayMode.StopAll);
					}
				}
				else if (move == 1)
				{
					isAttacking = true;
					if (punchOnce)
					{
						punchOnce = false;
						if (transform.localScale.x >= 1.5f)
						{
							Vector3 localScale = transform.localScale;
							localScale.x *= -1f;
							transform.localScale = localScale;
						}
						opponent.animation.Play(punch.name, PlayMode.StopAll);
						Invoke("punchOn", punch.length);
					}
				}
			}
		}
		if (Physics.Raycast(opponent.position + new Vector3(-0.4f, 1f, 0f), Vector3.left, out hitInfo, 1.5f))
		{
			Debug.DrawRay(opponent.position + new Vector3(-0.4f, 1f, 0f), Vector3.left * 5f, Color.red);
			if (hitInfo.collider.tag.Contains("Player"))
			{
				int move = Random.Range(0, 2);
				if (move == 0)
				{
					isAttacking = true;
					if (attackOnce)
					{
						attackOnce = false;
						if (transform.localScale.x >= 1.5f)
						{
							Vector3 localScale = transform.localScale;
							localScale.x *= -1f;
							transform.localScale = localScale;
						}
						Invoke("attackOn", attack.length);
						opponent.animation.Play(attack.name, PlayMode.StopAll);
					}
				}
				else if (move == 1)
				{
					isAttacking = true;
					if (punchOnce)
					{
						punchOnce = false;
						if (transform.localScale.x <= -1.5f)
						{
							Vector3 localScale = transform.localScale;
							localScale.x *= -1f;
							transform.localScale = localScale;
						}
						opponent.animation.Play(punch.name, PlayMode.StopAll);
						Invoke("punchOn", punch.length);
					}
				}
			}
		}
	}

	/// <summary>
	/// Reopens the attack gate. Because isAttacking is shared, whichever of attackOn or punchOn
	/// fires first lets race resume.
	/// </summary>
	private void attackOn()
	{
		attackOnce = true;
		isAttacking = false;
	}

	private void punchOn()
	{
		punchOnce = true;
		isAttacking = false;
	}
}
