/*
 * Keeps a running count and shows it in a text field, adding one for each addpowerball call.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class powerballnumber : MonoBehaviour
{
	public int powerball;

	public TextMeshProUGUI mtext;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void addpowerball()
	{
		powerball++;
		mtext.text = powerball.ToString();
	}
}
