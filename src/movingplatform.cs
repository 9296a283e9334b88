/*
 * Carries the player with a platform. While a Player-tagged collider is inside the trigger, the
 * player becomes a child of toplace, and the parent is cleared on exit.
 */
using UnityEngine;

public class movingplatform : MonoBehaviour
{
	public GameObject player;

	public GameObject toplace;

	public Vector3 playerscale;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			playerscale = new Vector3(0.59392f, 0.59392f, 0.59392f);
			player.transform.parent = toplace.transform;
			playerscale = new Vector3(0.59392f, 0.59392f, 0.59392f);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			playerscale = new Vector3(0.59392f, 0.59392f, 0.59392f);
			player.transform.parent = null;
		}
	}
}
