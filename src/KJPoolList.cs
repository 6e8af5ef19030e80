using System.Collections.Generic;

using UnityEngine;

//=================================================================================
//	An active list has many active objects, each with their own life cycle. Poollist doesn't worry about these
//	Poollist does worry about:
//		- Putting in a required prefab and creating a bunch of objects (which reside either in the active or inactive list at any point)
//		- Getting a new object from the pool of inactive object
//		- Moving an object from active into inactive if it disables
//		- If dictated, ranking object priority so we can replace if max amount of active objects reached
//=================================================================================
public class KJPoolList  
{
	private List<KJPoolObject> freeObjects;		
	private List<KJPoolObject> activeObjects;		

	private GameObject modelPrefab;
	private string name = "Unnamed";
	private GameObject poolHolder;//unique holder made for this list, sitting under the poolCenter
	private bool isHardCapped;
	private int objectCount;

	public KJPoolList(GameObject parentObject)
	{				
		string parentName = parentObject.name;
		poolHolder = new GameObject();
		poolHolder.transform.parent = parentObject.transform;
	}

	public KJLoader Initialize(GameObject modelPrefab, int maxAmount, bool isHardCapped, int loadPerFrame = 0)
	{		
		this.modelPrefab = modelPrefab;
		this.isHardCapped = isHardCapped;
		name = modelPrefab.name;
		poolHolder.name = name + " Pool";

		freeObjects = new List<KJPoolObject>();
		activeObjects = new List<KJPoolObject>();

		KJLoader loader = null;

		if(loadPerFrame == 0)
		{
			for (int i = 0; i < maxAmount; i++)
			{
				CreateNewActiveObject();
			}
		}
		else
		{
			loader = new KJLoader();
			loader.Set(0, loadPerFrame, maxAmount, VoidCreateNewActiveObject);
		}

		return loader;
	}

	//=================================================================================
	//	Take a free object, or create or recycle one if none is free, and activate it
	//=================================================================================
	public GameObject GetNew()
	{		
		KJPoolObject getNew = null;

		if(freeObjects.Count > 0)
		{
			int index = 0;
			getNew = freeObjects[index];
			freeObjects.RemoveAt(index);
		}
		else if(!isHardCapped)
		{
			getNew = CreateNewActiveObject();
			freeObjects.Remove(getNew);
		}
		else
		{
			getNew = RecycleActiveObject();
		}

		activeObjects.Add(getNew);

		getNew.Activate();

		return getNew.gameObject;
	}

	//=================================================================================
	//	Switch off a unit to give to another unit
	//=================================================================================
	public void SwitchToFree(KJPoolObject poolObject)
	{
		activeObjects.Remove(poolObject);
		freeObjects.Add(poolObject);

		// re-parent to the unique pool holder, and then update it
		if(poolObject.gameObject.transform.parent != poolHolder.transform)
		{
			poolObject.gameObject.transform.parent = poolHolder.transform;
		}
	}

	//=================================================================================
	//	Deactivate all active objects
	//=================================================================================
	public void DeactivateAll()
	{
		for (int i = activeObjects.Count - 1; i > -1; i--)
		{
			activeObjects[i].Deactivate();
		}
		activeObjects.Clear();
	}

	void VoidCreateNewActiveObject()
	{
		CreateNewActiveObject();
	}

	//=================================================================================
	//	CreateNewActiveObject
	//
	//	This is used if you are loading up all objects before you need them
	//=================================================================================
	private KJPoolObject CreateNewActiveObject()
	{
		GameObject newObject = MonoBehaviour.Instantiate(modelPrefab) as GameObject;		
		string newName = name + " " + objectCount++;
		newObject.name = newName;

		KJPoolObject newPoolObject = newObject.AddComponent<KJPoolObject> ();
		newPoolObject.SetPoolInfo (this, newName);

		KJObject[] kjObjects = newObject.GetComponents<KJObject>();
		for (int i = 0; i < kjObjects.Length; i++)
		{
			kjObjects[i].InitializeDelegates();
		}

		freeObjects.Add(newPoolObject);

		newObject.transform.parent = poolHolder.transform;

		return newPoolObject;
	}

	private KJPoolObject RecycleActiveObject()
	{
		KJPoolObject recycledObject = activeObjects[0];
		activeObjects.RemoveAt(0);
		recycledObject.Recycle();
		return recycledObject;
	}
}
