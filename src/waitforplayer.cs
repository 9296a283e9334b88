/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class waitforplayer : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
