using System.Collections.Generic;
using System;

using UnityEngine;

//=================================================================================
//	An active list has many active objects, each with their own life cycle. Poollist doesn't worry about these
//	Poollist does worry about:
//		- Putting in a required prefab and creating a bunch of objects (which reside either in the active or inactive list at any point)
//		- Getting a new object from the pool of inactive object
//		- Moving an object from active into inactive if it disables
//		- If dictated, ranking object priority so we can replace if max amount of active objects reached
//=================================================================================
public class KJPool : KJSingleton<KJPool>
{
	private GameObject poolHolder;
	private Dictionary<string, KJPoolList> activeListDictionary;

	protected override void OnInitialize(){

		activeListDictionary = new Dictionary<string, KJPoolList>();
		Clear();
	}

	//=================================================================================
	//	Put new prefab into KJPool, is automatically placed into active list
	//=================================================================================
	public KJLoader AddPoolList(PoolEntry poolEntry)
	{
		string mObjectName = poolEntry.modelPrefab.name;
		KJPoolList newPoolList = new KJPoolList(poolHolder);

		activeListDictionary.Add(mObjectName, newPoolList);
		return newPoolList.Initialize(poolEntry.modelPrefab, poolEntry.maxAmount, poolEntry.isHardCapped, poolEntry.loadPerFrame);
	}

	//=================================================================================
	//	KJPOOL MAIN METHODS (get and deactivate objects
	//=================================================================================
	public static GameObject GetNew(string prefabName)
	{
		return Singleton._GetNew(prefabName);
	}

	private GameObject _GetNew(string prefabName)
	{					
		if(!activeListDictionary.ContainsKey(prefabName))
		{
			return null;
		}

		KJPoolList list = activeListDictionary[prefabName];
		return list.GetNew();
	}

	public static T GetNew<T>() where T : Component
	{
		string typeName = typeof(T).Name;
		GameObject getNew = GetNew(typeName);
		if(getNew == null)
		{
			return null;
		}
		return getNew.GetComponent<T>();
	}

	public void DeactivateAll()
	{
		foreach(KJPoolList listing in activeListDictionary.Values)
		{
			listing.DeactivateAll();
		}
	}

	public void Deactivate<T>() where T : Component
	{
		string typeName = typeof(T).Name;
		Deactivate(typeName);
	}

	//=================================================================================
	//	Deactivate all of a certain type
	//=================================================================================
	public void Deactivate(string prefabName)
	{
		if(activeListDictionary.ContainsKey(prefabName))
		{
			KJPoolList activeList = activeListDictionary[prefabName];
			activeList.DeactivateAll();
		}
	}

	//=================================================================================
	//	Clears all pools
	//=================================================================================
	public void Clear()
	{
		DeactivateAll();
		activeListDictionary.Clear();

		if(poolHolder != null)
		{
			MonoBehaviour.Destroy(poolHolder);
		}
		poolHolder = new GameObject("Pool Holder");
		MonoBehaviour.DontDestroyOnLoad(poolHolder);
	}


	[Serializable]
	public class PoolEntry
	{
		[SerializeField]
		public GameObject modelPrefab;
		[SerializeField]
		public int maxAmount;
		[SerializeField]
		public bool isHardCapped;
		[SerializeField]
		public int loadPerFrame;
	}
}
