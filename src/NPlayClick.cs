using UnityEngine;
using UnityEngine.UI;


public class NPlayClick : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        gameObject.GetComponent<Button>().onClick.AddListener(PlaySound);
    }

    void PlaySound()
    {
        KJCanary.PlaySoundGameClips("click", false);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
