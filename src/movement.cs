/*
 * Moves a third-person player through a CharacterController. Each Update rebuilds horizontal
 * movement from input along the player's facing, keeps the vertical speed between frames, applies
 * jumps and scaled gravity, then moves the player and turns the model toward its travel. Trigger
 * contacts send the player back to a stored checkpoint, bounce it, or record a new checkpoint.
 * Public methods such as flying, srink and speed start timed coroutines that change flags, scale
 * or speed values, which Update reads on later frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class movement : MonoBehaviour
{
	public float moveSpeed;

	public float jumpForce;

	private Vector3 moveDirection;

	public float gravityScale;

	public CharacterController controller;

	public Animator anim;

	public Transform pivot;

	public float rotateSpeed;

	public bool otheranimation;

	public bool canfly;

	public bool canpunch;

	public int normalspeed;

	public int runingspeed;

	public Transform playerposition;

	private Vector3 setcheckpoint;

	public GameObject wings;

	public AudioSource audioData;

	private Vector3 size;

	public int srinktime;

	public bool canwalljump;

	public bool candoublejump;

	public bool issliding;

	public Transform modeltransform;

	public GameObject playerModel;

	/// <summary>
	/// Upward speed used in place of jumpForce for ground jumps taken while candoublejump is set.
	/// </summary>
	private float doublejumpforce = 25f;

	private void Start()
	{
		// These replace any Inspector values at start. Update copies one of them into moveSpeed
		// every frame.
		normalspeed = 30;
		runingspeed = 50;
		canfly = true;
		controller = GetComponent<CharacterController>();
		setcheckpoint = transform.position;
	}

	private void Update()
	{
		// The vertical speed is kept aside before moveDirection is rebuilt from input. Otherwise
		// the rebuild would drop the fall or jump speed carried over from earlier frames.
		float y = moveDirection.y;
		moveDirection = transform.forward * Input.GetAxisRaw("Vertical") + transform.right * Input.GetAxisRaw("Horizontal");
		// Normalizing stops diagonal input from being faster. Input (1,1) has length about 1.41
		// and becomes length 1 before scaling by moveSpeed.
		moveDirection = moveDirection.normalized * moveSpeed;
		moveDirection.y = y;
		if (controller.isGrounded)
		{
			// Resetting on the ground stops the stored fall speed from growing without limit while
			// standing, and landing allows a wall jump again.
			moveDirection.y = 0f;
			canwalljump = true;
			// Ground jumps happen only while flight is off. The first one sets candoublejump
			// through ExampleCoroutine4, and later ground jumps use doublejumpforce.
			if (!canfly && Input.GetButtonDown("Jump"))
			{
				if (!candoublejump)
				{
					moveDirection.y = jumpForce;
					wings.SetActive(false);
					StartCoroutine(ExampleCoroutine4());
				}
				else
				{
					moveDirection.y = doublejumpforce;
					wings.SetActive(false);
				}
			}
		}
		// With flight on, Jump sets the upward speed whether grounded or not, so repeated presses
		// keep lifting the player in the air.
		if (canfly)
		{
			wings.SetActive(true);
			if (Input.GetButtonDown("Jump"))
			{
				moveDirection.y = jumpForce;
				wings.SetActive(true);
			}
		}
		else
		{
			wings.SetActive(false);
		}
		// Gravity builds up per second. With Physics.gravity.y at -9.81 and gravityScale 5, the
		// vertical speed drops by about 49 each second.
		moveDirection.y += Physics.gravity.y * gravityScale * Time.deltaTime;
		// Move takes a displacement, so the per-second velocity is multiplied by the frame time
		// here.
		controller.Move(moveDirection * Time.deltaTime);
		if (Input.GetAxisRaw("Horizontal") != 0f || Input.GetAxisRaw("Vertical") != 0f)
		{
			// The body takes the pivot's yaw only while there is input, so the next frame's
			// forward and right axes follow the pivot.
			transform.rotation = Quaternion.Euler(0f, pivot.rotation.eulerAngles.y, 0f);
			// The model turns toward horizontal travel with y removed, so jumping or falling does
			// not tilt it. Slerp eases the turn by rotateSpeed.
			Quaternion newRotation = Quaternion.LookRotation(new Vector3(moveDirection.x, 0f, moveDirection.z));
			playerModel.transform.rotation = Quaternion.Slerp(playerModel.transform.rotation, newRotation, rotateSpeed * Time.deltaTime);
		}
		if (Input.GetButtonDown("punch") && canpunch)
		{
			// Clearing otheranimation stops the grounded and speed animator updates below until
			// ExampleCoroutine sets it again 1.3 seconds later.
			otheranimation = false;
			anim.SetBool("ispunching", true);
			StartCoroutine(ExampleCoroutine());
		}
		if (issliding)
		{
			playerposition.transform.position += Vector3.forward * Time.deltaTime * moveSpeed;
		}
		if (Input.GetMouseButtonDown(0) && canpunch)
		{
			otheranimation = false;
			anim.SetBool("ispunching", true);
			StartCoroutine(ExampleCoroutine());
		}
		if (otheranimation)
		{
			anim.SetBool("isGrounded", controller.isGrounded);
			anim.SetFloat("Speed", Mathf.Abs(Input.GetAxisRaw("Vertical")) + Mathf.Abs(Input.GetAxisRaw("Horizontal")));
		}
		// A negative run axis or a held left shift selects running speed. It affects the next
		// frame's movement, because this frame's move has already been made.
		if (Input.GetAxis("run button") < 0f)
		{
			moveSpeed = runingspeed;
		}
		else if (Input.GetKey(KeyCode.LeftShift))
		{
			moveSpeed = runingspeed;
		}
		else
		{
			moveSpeed = normalspeed;
		}
	}

	public void bounce()
	{
		moveDirection.y = jumpForce;
	}

	private void OnTriggerEnter(Collider other)
	{
		// Enemy contact counts only while otheranimation is true, so touching an enemy during a
		// punch does not send the player back.
		if (other.tag == "enemy" && otheranimation)
		{
			GoToCheckpoint();
		}
		// A spring bounces the player only while airborne, by setting the vertical speed to
		// jumpForce.
		if (other.tag == "spring" && !controller.isGrounded)
		{
			bounce();
		}
		if (other.tag == "lava")
		{
			GoToCheckpoint();
		}
		if (other.tag == "checkpoint")
		{
			SetSpawnPoint(setcheckpoint);
			// The AudioSource is fetched from this object, which replaces any value assigned in
			// the Inspector.
			audioData = GetComponent<AudioSource>();
			audioData.Play();
		}
	}

	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// A normal with y below 0.1 means a near-vertical wall; canwalljump allows one wall jump
		// until a landing or OnCollisionExit sets it again.
		if (!controller.isGrounded && hit.normal.y < 0.1f && canwalljump && Input.GetButtonDown("Jump"))
		{
			// The push away from the wall follows the hit normal. A wall facing +x sends the
			// player along +x at moveSpeed, and the vertical part is then set to jumpForce.
			moveDirection = hit.normal * moveSpeed;
			moveDirection.y = jumpForce;
			canwalljump = false;
		}
	}

	private void OnCollisionExit(Collision c)
	{
		canwalljump = true;
	}

	public void Reset()
	{
	}

	public void GoToCheckpoint()
	{
		// The controller is disabled while the transform is moved, because an enabled
		// CharacterController can override a direct position change.
		controller.enabled = false;
		playerposition.transform.position = setcheckpoint;
		controller.enabled = true;
		Debug.Log("working");
	}

	public void Quit()
	{
		Application.Quit();
	}

	public void SetSpawnPoint(Vector3 newPosition)
	{
		setcheckpoint = transform.position;
	}

	private IEnumerator ExampleCoroutine()
	{
		// This is how long the punch state lasts before the grounded and speed animator updates
		// resume.
		yield return new WaitForSeconds(1.3f);
		otheranimation = true;
		anim.SetBool("ispunching", false);
	}

	private IEnumerator ExampleCoroutine2()
	{
		canfly = true;
		yield return new WaitForSeconds(0f);
		canfly = true;
	}

	private IEnumerator ExampleCoroutine3()
	{
		moveDirection = new Vector3(0.3f, 0.3f, 0.3f);
		playerposition.transform.localScale = moveDirection;
		// Stays at the smaller scale for srinktime seconds, then sets the larger scale.
		yield return new WaitForSeconds(srinktime);
		moveDirection = new Vector3(0.59392f, 0.59392f, 0.59392f);
		playerposition.transform.localScale = moveDirection;
	}

	private IEnumerator ExampleCoroutine4()
	{
		candoublejump = true;
		yield return new WaitForSeconds(0f);
		candoublejump = true;
	}

	private IEnumerator ExampleCoroutine5()
	{
		// For five seconds walking and running both use 100. Afterwards the values set in Start
		// come back.
		normalspeed = 100;
		runingspeed = 100;
		yield return new WaitForSeconds(5f);
		normalspeed = 30;
		runingspeed = 50;
	}

	private IEnumerator ExampleCoroutine6()
	{
		issliding = true;
		yield return new WaitForSeconds(0f);
		issliding = false;
	}

	public void flying()
	{
		StartCoroutine(ExampleCoroutine2());
	}

	public void srink()
	{
		StartCoroutine(ExampleCoroutine3());
	}

	public void backtotitlescreen()
	{
		// Loads the scene at build index 0.
		SceneManager.LoadScene(0);
	}

	public void speed()
	{
		StartCoroutine(ExampleCoroutine5());
	}
}
