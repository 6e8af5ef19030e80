/*
 * Ties a pooled GameObject to the KJPoolList that made it. SetPoolInfo hides it and records the
 * list, Activate shows it and fires the activate delegate, and Deactivate runs Recycle and then
 * hands it back to the list's free objects.
 */
using UnityEngine;

public class KJPoolObject : MonoBehaviour  
{
	private PELVODEX.VoidDelegate onActivate;
	private PELVODEX.VoidDelegate onDeactivate;

	private KJPoolList activeList;
	private bool isActive;
	private string name = "Unnamed";

	public void AddDelegates(PELVODEX.VoidDelegate _onActivate, PELVODEX.VoidDelegate _onDeactivate)
	{
		onActivate = _onActivate;
		onDeactivate = _onDeactivate;
	}

	public void SetPoolInfo(KJPoolList poolList, string objectName)
	{
		this.gameObject.SetActive (false);
		activeList = poolList;
		name = objectName;
	}

	public void Activate()
	{	
		isActive = true;
		this.gameObject.SetActive (true);

		if (onActivate != null) {
			onActivate ();
		}
	}

	public void Deactivate()
	{
		// The isActive guard makes a second Deactivate do nothing, so the list never gets the
		// object back twice.
		if(isActive)
		{
			Recycle();						
			activeList.SwitchToFree(this);
			isActive = false;
		}
	}

	//=================================================================================
	//	RECYCLE - calls the deactivate delegate and disables the object
	//=================================================================================
	public void Recycle()
	{
		if(onDeactivate != null)
		{
			onDeactivate();
		}

		this.gameObject.SetActive (false);
	}
}
