/*
 * Enemy turret. Each frame it targets the nearest Player-tagged object and faces it by flipping
 * its x scale. When its timer exceeds attackSpeed and the target is within attackRange, it fires
 * the Shoot trigger and the blast sound. ShootProjectile spawns a projectile aimed at the current
 * target. The body stays static until the rabbit becomes visible.
 */
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D), typeof(Animator))]
public class RabbitScript : MonoBehaviour
{
	public GameObject currentTarget;
	public GameObject projectile;

	public float attackSpeed = 5;
	public float attackProgress = 0;
	public float attackRange = 5;



	void Start()
	{
		GetComponent<Rigidbody2D>().freezeRotation = true;
		GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
	}

	void Update()
	{
		Retarget();
		if (currentTarget == null) return;

		if (currentTarget.transform.position.x > transform.position.x)
		{
			// Flips only when the sign is wrong: a target to the right needs negative x, and a
			// target left or level needs positive x, so facing doesn't toggle every frame.
			if (transform.localScale.x >= 0) transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
		}
		else if (transform.localScale.x <= 0) transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);

		// The timer keeps running while the target is out of range, so a target that enters range
		// after attackSpeed seconds is shot at once.
		attackProgress += Time.deltaTime;

		if (attackProgress > attackSpeed && Vector2.Distance(transform.position, currentTarget.transform.position) < attackRange)
		{
			GetComponent<Animator>().SetTrigger("Shoot");
			SoundManager.SoundAt(AudioClipEnum.RabbitBlast, transform.position);
			attackProgress = 0;
		}
	}

	public void ShootProjectile()
	{
		GameObject ob = Instantiate(projectile);
		ob.transform.position = transform.position;
		// Moves one unit along the projectile's local up axis before aiming.
		ob.transform.Translate(Vector3.up);

		Vector3 targetpos = currentTarget.transform.position - ob.transform.position;
		// Angle in degrees from the spawn point to the target, e.g. a target straight above gives
		// 90 and straight left gives 180.
		float angle = Mathf.Atan2(targetpos.y, targetpos.x) * Mathf.Rad2Deg;

		Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);
		// Slerp with t = 1 returns targetRotation, so this sets the rotation outright.
		ob.transform.rotation = Quaternion.Slerp(ob.transform.rotation, targetRotation, 1);
		ob.transform.localScale = new Vector3(1, 1, 1);
	}

	void OnBecameInvisible()
	{
		if (gameObject == null) return;
		if (currentTarget == null) return;
		// Goes static off screen only when out of range of the target. OnBecameVisible makes it
		// dynamic again.
		if (Vector2.Distance(transform.position, currentTarget.transform.position) >= attackRange) GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
	}

	void OnBecameVisible()
	{
		GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
	}

	void Retarget()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Player");
		// Closest Player-tagged object, or null when there is none, which makes Update return
		// early.
		currentTarget = gameObjects.Length > 0 ? gameObjects.OrderBy(e => Vector2.Distance(e.transform.position, transform.position)).First() : null;
	}

	void OnDestroy()
	{
		ScoreKeeper.Instance.RabbitsDefeated++;
	}
}
