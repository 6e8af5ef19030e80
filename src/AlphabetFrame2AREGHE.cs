/*
 * Handles clicks on a letter tile: OnClick hands the tile's text and indexChoice to the scene's
 * GameController2AREGHE and hides the tile, while OnClickBack clears the text and reactivates the
 * controller's frame at indexChoice.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphabetFrame2AREGHE : MonoBehaviour
{
    [SerializeField]
    public Text alphabet;
    public string alphabetAnswer;
    [HideInInspector]
    public int indexChoice;

    public void OnClick()
    {
        var gameController = GameObject.Find("GameController").GetComponent<GameController2AREGHE>();
        
        // Only acts while the controller reports an empty frame; otherwise the click does nothing.
        if (gameController.IsFrameEmpty)
        {
            gameController.CheckAnswer(alphabet.text,indexChoice);
            gameObject.SetActive(false);
        }
    }

    public void OnClickBack()
    {
        var gameController = GameObject.Find("GameController").GetComponent<GameController2AREGHE>();

        alphabet.text = string.Empty;
        gameController.alphabetFrames[indexChoice].gameObject.SetActive(true);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
