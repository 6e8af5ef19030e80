/*
 * Builds a row of answer frames from a word, one frame per base character, folding each character
 * that NFile.CheckVowelThaiDown or CheckVowelThaiTop accepts into the previous frame's expected
 * answer. Create makes empty frames that PutOneChar fills later, while CreateInPopup makes
 * pre-filled, non-clickable frames. Both clear old frames through Reset first and size the row
 * through SetHeight, which shares the count field with them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrameAnswer2AREGHE : MonoBehaviour
{
    public GameObject answerFramePrefab;
    public List<AlphabetFrame2AREGHE> answerFrames = new List<AlphabetFrame2AREGHE>();
    /// <summary>
    /// Frames made in the current build; SetHeight divides by it and then zeroes it.
    /// </summary>
    int count;
    int countOldIndex = 1;

    public void Create(string answer)
    {
        countOldIndex = 1;

        Reset();

        for (int i = 0; i < answer.Length; i++)
        {
            if (NFile.CheckVowelThaiDown(answer[i].ToString()))
            {
                // Trace for base, mark, base: i=0 makes frame 0; i=1 appends to frame 1-1=0 and
                // countOldIndex becomes 2; i=2 makes frame 1, so i minus countOldIndex points at
                // the latest frame.
                answerFrames[i - countOldIndex].alphabetAnswer += answer[i];
                countOldIndex++;
                continue;
            }
            else if (NFile.CheckVowelThaiTop(answer[i].ToString()))
            {
                answerFrames[i - countOldIndex].alphabetAnswer += answer[i];
                countOldIndex++;
                continue;
            }

            count++;
            var answerFrame = Instantiate(answerFramePrefab);
            answerFrame.transform.SetParent(gameObject.transform);
            var component = answerFrame.GetComponentInChildren<AlphabetFrame2AREGHE>();
            answerFrame.transform.localScale = Vector3.one;
            component.alphabet.text = string.Empty;
            component.alphabetAnswer = answer[i].ToString();
            answerFrames.Add(component);
        }

        SetHeight();
    }

    void SetHeight()
    {
        // Keeps the width and sets the height to width divided by frame count, e.g. width 600 with
        // 4 frames gives 150.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, gameObject.GetComponent<RectTransform>().sizeDelta.x / count);
        count = 0;
    }

    public void CreateInPopup(string answer)
    {
        countOldIndex = 1;

        Reset();

        for (int i = 0; i < answer.Length; i++)
        {
            if (NFile.CheckVowelThaiTop(answer[i].ToString()))
            {
                answerFrames[i - countOldIndex].alphabetAnswer += answer[i];
                answerFrames[i - countOldIndex].alphabet.text += answer[i];
                countOldIndex++;
                continue;
            }
            else if (NFile.CheckVowelThaiDown(answer[i].ToString()))
            {
                answerFrames[i - countOldIndex].alphabetAnswer += answer[i];
                answerFrames[i - countOldIndex].alphabet.text += answer[i];
                countOldIndex++;
                continue;
            }

            count++;
            var answerFrame = Instantiate(answerFramePrefab);
            answerFrame.gameObject.transform.parent = gameObject.transform;
            var component = answerFrame.GetComponentInChildren<AlphabetFrame2AREGHE>();
            answerFrame.transform.localScale = Vector3.one;
            component.alphabet.text = answer[i].ToString();
            component.alphabetAnswer = answer[i].ToString();
            // Popup frames only display the answer, so their buttons are disabled.
            answerFrame.GetComponentInChildren<Button>().interactable = false;
            answerFrames.Add(component);
        }

        SetHeight();
    }

    public bool PutOneChar(char oneChar)
    {
        for (int i = 0; i < answerFrames.Count; i++)
        {
            // Matches on the first character only, then fills in the full expected text with any
            // appended marks; the first empty match wins, so repeated letters fill left to right.
            if (oneChar == answerFrames[i].alphabetAnswer[0] && answerFrames[i].alphabet.text == string.Empty)
            {
                answerFrames[i].alphabet.text = answerFrames[i].alphabetAnswer;
                answerFrames[i].GetComponent<Button>().interactable = false;
                answerFrames[i].GetComponent<Image>().color = Color.green;
                return true;
            }
        }

        return false;
    }

    void Reset()
    {
        for (int i = 0; i < answerFrames.Count; i++)
        {
            // Destroy is deferred by Unity, but the list is cleared at once so new frames start at
            // index 0.
            Destroy(answerFrames[i].gameObject);
        }
        answerFrames.Clear();
    }
}
