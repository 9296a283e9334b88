/*
 * Plays a named animation clip when a Player-tagged collider enters this object's trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class speedfriespowerball : MonoBehaviour
{
	public Animation anim;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			anim.Play("speed fries moving platform");
		}
	}
}
