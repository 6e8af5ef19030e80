/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using PELVODEX;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager2AREGHE : MonoBehaviour
{

    void Start()
    {
    }
	
	void Update ()
	{}
}
