/*
 * Keeps one persistent instance that hands out random strings from a list set on the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class NWord : MonoBehaviour
{
	public static NWord Instance;
	public List<string> word;
	int index = 0;
	
	void Start()
	{
		// The first instance to start claims Instance, and later duplicates destroy their own
		// GameObject.
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad( gameObject );
		}
		else
		{
			Destroy (gameObject);
		}
	}

	public string GetWord()
	{
		// The integer upper bound is exclusive, so this picks from 0 to Count-1.
		index = Random.Range(0,word.Count);
		string r = word[index];
		index += 1;
		return r;
	}
}
