/*
 * Focuses the assigned button whenever this object starts or is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonselect : MonoBehaviour
{
	public Button primaryButton;

	private void Start()
	{
		primaryButton.Select();
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		primaryButton.Select();
	}
}
