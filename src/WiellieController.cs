/*
 * Player controller. A touch not over UI, while off cooldown, calls Jump, which lifts the player
 * only when on the floor. Each frame it tests for ground with a box under the sprite, spawns dust
 * or break particles from speed and gravity, and keeps the inAir and Exhausted animator flags
 * current.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Animator), typeof(Rigidbody2D))]
public class WiellieController : MonoBehaviour
{
	Animator anim;

	public float JumpHeight = 5;
	public float JumpCooldown = 0.2f;

	public LayerMask GroundLayerMask;
	public LayerMask LeavesLayerMask;
	public float JumpHitboxOffset = 0;
	public float Lenience = 0.5f;
	public Vector2 JumpHitboxSize;

	public Vector2 centerPos;

	private bool JumpCoolingDown;

	public bool onFloor = false;


	Rigidbody2D rb;
	SpriteRenderer sr;
    public SpriteRenderer faceRenderer;

    public Sprite faceexhausted;
    public Sprite facedefault;

	public GameObject moveParticles;
	public GameObject breakParticles;


	void Start()
	{
		anim = GetComponent<Animator>();
		rb = GetComponent<Rigidbody2D>();
		sr = GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		// Only the first touch is checked against the UI. A held touch keeps calling Jump each
		// time the cooldown ends.
		if (Input.touches.Length > 0 && !EventSystem.current.IsPointerOverGameObject(Input.touches[0].fingerId) && !JumpCoolingDown)
		{
			Jump();
		}
		onFloor = IsOnFloor();

		float speed = Mathf.Sqrt((Mathf.Pow(rb.velocity.x,2) + Mathf.Pow(rb.velocity.y,2)));

        if (onFloor) {
            if(speed > 1 || speed < -1){
                // True when horizontal velocity is less extreme than gravity's x in gravity's
                // direction, e.g. gravity x -9.8 with velocity x -2 qualifies.
                if((Physics2D.gravity.x < 0 && rb.velocity.x > Physics2D.gravity.x) || (Physics2D.gravity.x > 0 && rb.velocity.x < Physics2D.gravity.x)){
                    Instantiate(breakParticles, new Vector2(centerPos.x, centerPos.y + 0.3f), new Quaternion (0,0,0,0));
                    anim.SetTrigger("Hurt");
                }
                // Dust grows likelier with speed: the upper bound is 0.2 + speed²/20, so at speed
                // 10 the range is -10 to 5.2, about a third of rolls.
                if(Random.Range(-10f,0.2f + Mathf.Pow(speed, 2) / 20) > 0){
                    Instantiate(moveParticles, centerPos, new Quaternion (0,0,0,0));
                }
            }
		}

		// inAir equal to onFloor means the flag is out of date. No change is made before one
		// second of game time.
		if (GetComponent<Animator>().GetBool("inAir") == onFloor && Time.time > 1)
		{
			Instantiate(moveParticles, centerPos, new Quaternion (0,0,0,0));
			GetComponent<Animator>().SetBool("inAir", !onFloor);
		}

		if (GameManager.Instance.ops.godMode) sr.color = Random.ColorHSV();

        GetComponent<Animator>().SetBool("Exhausted", (GetComponent<UnitStats>().HpCurrent < GetComponent<UnitStats>().HpMax / 2));
    }

    public bool IsOnFloor()
	{
		// Box centre sits twice the y scale below the pivot. It spans JumpHitboxSize.x times the x
		// scale to each side and JumpHitboxSize.y downward, shifted by JumpHitboxOffset. This also
		// updates centerPos for the particle spawns.
		centerPos = new Vector2(transform.position.x, transform.position.y - transform.localScale.y * 2);

		Vector2 firstHitboxPos = new Vector2(centerPos.x - transform.localScale.x * JumpHitboxSize.x, centerPos.y + JumpHitboxOffset);
		Vector2 secondHitboxPos = new Vector2(centerPos.x + transform.localScale.x * JumpHitboxSize.x, centerPos.y - JumpHitboxSize.y + JumpHitboxOffset);

		return Physics2D.OverlapArea(firstHitboxPos, secondHitboxPos, GroundLayerMask);
	}

	void Jump()
	{
		centerPos = new Vector2(transform.position.x, transform.position.y - transform.localScale.y * 2);

		Vector2 firstHitboxPos = new Vector2(centerPos.x - transform.localScale.x * JumpHitboxSize.x, centerPos.y + JumpHitboxOffset);
		Vector2 secondHitboxPos = new Vector2(centerPos.x + transform.localScale.x * JumpHitboxSize.x, centerPos.y - JumpHitboxSize.y + JumpHitboxOffset);

		// This box test only adds dust. The jump depends on onFloor from the previous Update,
		// because Update calls Jump before IsOnFloor.
		if(Physics2D.OverlapArea(firstHitboxPos, secondHitboxPos, GroundLayerMask)){
			Instantiate(moveParticles, centerPos, new Quaternion (0,0,0,0));
		}

		if (!onFloor) return;

		SoundManager.SoundAt(AudioClipEnum.Jump, transform.position);

		rb.AddForce(Vector2.up * JumpHeight, ForceMode2D.Impulse);
		// Blocks new jumps until JumpCooldownReset runs JumpCooldown seconds later, 0.2 by
		// default.
		JumpCoolingDown = true;

		Invoke("JumpCooldownReset", JumpCooldown);
		GetComponent<WielieListener>().OnJump();
	}

	void JumpCooldownReset()
	{
		JumpCoolingDown = false;
	}

	void OnDrawGizmos()
	{
	}

	void OnDestroy()
	{
		Debug.Log("Wielie died");
	}
}
