/*
 * Tracks which of eighteen collectible objects have been collected and saves that state through
 * savesystem. On Start it loads saved flags into both the powerball objects and its own bool
 * fields, then saves right away, before any frame has run. The field with slot number N pairs with
 * powerballN and with data.powerballN in the loaded powerballsavedata. Between loads, the objects
 * hold the real state. Update copies it into the bool fields every frame, so the fields follow
 * whatever the objects report.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class allpowerballs : MonoBehaviour
{
	/// <summary>
	/// Scene references set in the Inspector. Update and loadpowerballs read every one of them, so
	/// each slot must be assigned or those calls throw.
	/// </summary>
	public powerball powerball1;

	public powerball powerball2;

	public powerball powerball3;

	public powerball powerball4;

	public powerball powerball5;

	public powerball powerball6;

	public powerball powerball7;

	public powerball powerball8;

	public powerball powerball9;

	public powerball powerball10;

	public powerball powerball11;

	public powerball powerball12;

	public powerball powerball13;

	public powerball powerball14;

	public powerball powerball15;

	public powerball powerball16;

	public powerball powerball17;

	public powerball powerball18;

	/// <summary>
	/// Copy of the matching object's iscollected flag. These are the values this component carries
	/// when it is passed to savesystem.saveplayer.
	/// </summary>
	public bool powerball1iscollected;

	public bool powerball2iscollected;

	public bool powerball3iscollected;

	public bool powerball4iscollected;

	public bool powerball5iscollected;

	public bool powerball6iscollected;

	public bool powerball7iscollected;

	public bool powerball8iscollected;

	public bool powerball9iscollected;

	public bool powerball10iscollected;

	public bool powerball11iscollected;

	public bool powerball12iscollected;

	public bool powerball13iscollected;

	public bool powerball14iscollected;

	public bool powerball15iscollected;

	public bool powerball16iscollected;

	public bool powerball17iscollected;

	public bool powerball18iscollected;

	private void Start()
	{
		// The started coroutine only waits, so it does not hold back the load and save below,
		// which run in this same call.
		StartCoroutine(ExampleCoroutine());
		// Load runs before save so the fields already carry the stored flags. In the other order,
		// the save would run with the fields as they were before loading.
		loadpowerballs();
		savepowerballs();
	}

	/// <summary>
	/// Every frame the flags are copied from the powerball objects, which hold the loaded values
	/// from loadpowerballs on.
	/// </summary>
	private void Update()
	{
		powerball1iscollected = powerball1.iscollected;
		powerball2iscollected = powerball2.iscollected;
		powerball3iscollected = powerball3.iscollected;
		powerball4iscollected = powerball4.iscollected;
		powerball5iscollected = powerball5.iscollected;
		powerball6iscollected = powerball6.iscollected;
		powerball7iscollected = powerball7.iscollected;
		powerball8iscollected = powerball8.iscollected;
		powerball9iscollected = powerball9.iscollected;
		powerball10iscollected = powerball10.iscollected;
		powerball11iscollected = powerball11.iscollected;
		powerball12iscollected = powerball12.iscollected;
		powerball13iscollected = powerball13.iscollected;
		powerball14iscollected = powerball14.iscollected;
		powerball15iscollected = powerball15.iscollected;
		powerball16iscollected = powerball16.iscollected;
		powerball17iscollected = powerball17.iscollected;
		powerball18iscollected = powerball18.iscollected;
	}

	/// <summary>
	/// Hands the whole component to savesystem.saveplayer. The flags it carries are the ones last
	/// written by Update or loadpowerballs.
	/// </summary>
	public void savepowerballs()
	{
		savesystem.saveplayer(this);
		Debug.Log("working saved");
	}

	public void loadpowerballs()
	{
		// On a null result the method returns, and neither the objects nor the fields are changed.
		powerballsavedata data = savesystem.LoadPlayerpowerballs();
		if (data == null)
		{
			return;
		}
		// The saved value goes to the object first and then to the field, so both agree at once
		// without waiting for the next Update.
		powerball1iscollected = powerball1.iscollected = data.powerball1;
		powerball2iscollected = powerball2.iscollected = data.powerball2;
		powerball3iscollected = powerball3.iscollected = data.powerball3;
		powerball4iscollected = powerball4.iscollected = data.powerball4;
		powerball5iscollected = powerball5.iscollected = data.powerball5;
		powerball6iscollected = powerball6.iscollected = data.powerball6;
		powerball7iscollected = powerball7.iscollected = data.powerball7;
		powerball8iscollected = powerball8.iscollected = data.powerball8;
		powerball9iscollected = powerball9.iscollected = data.powerball9;
		powerball10iscollected = powerball10.iscollected = data.powerball10;
		powerball11iscollected = powerball11.iscollected = data.powerball11;
		powerball12iscollected = powerball12.iscollected = data.powerball12;
		powerball13iscollected = powerball13.iscollected = data.powerball13;
		powerball14iscollected = powerball14.iscollected = data.powerball14;
		powerball15iscollected = powerball15.iscollected = data.powerball15;
		powerball16iscollected = powerball16.iscollected = data.powerball16;
		powerball17iscollected = powerball17.iscollected = data.powerball17;
		powerball18iscollected = powerball18.iscollected = data.powerball18;
		Debug.Log("working loaded");
	}

	/// <summary>
	/// Copies from the objects into the fields, the same step Update does each frame. It reads no
	/// saved data.
	/// </summary>
	public void oldload()
	{
		powerball1iscollected = powerball1.iscollected;
		powerball2iscollected = powerball2.iscollected;
		powerball3iscollected = powerball3.iscollected;
		powerball4iscollected = powerball4.iscollected;
		powerball5iscollected = powerball5.iscollected;
		powerball6iscollected = powerball6.iscollected;
		powerball7iscollected = powerball7.iscollected;
		powerball8iscollected = powerball8.iscollected;
		powerball9iscollected = powerball9.iscollected;
		powerball10iscollected = powerball10.iscollected;
		powerball11iscollected = powerball11.iscollected;
		powerball12iscollected = powerball12.iscollected;
		powerball13iscollected = powerball13.iscollected;
		powerball14iscollected = powerball14.iscollected;
		powerball15iscollected = powerball15.iscollected;
		powerball16iscollected = powerball16.iscollected;
		powerball17iscollected = powerball17.iscollected;
		powerball18iscollected = powerball18.iscollected;
	}

	/// <summary>
	/// Waits five seconds, then ends with no other effect.
	/// </summary>
	private IEnumerator ExampleCoroutine()
	{
		yield return new WaitForSeconds(5f);
	}
}
