/*
 * Reveals a target string in a UI Text from left to right over duration seconds. The unrevealed
 * tail is filled with random lowercase letters that change every updateInterval. startSetString
 * starts the coroutine with the serialized duration, and the exact text is set once time runs out.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using UnityEngine.UI;

public class PreloaderTextEffect : MonoBehaviour
{

    [SerializeField]
    Text toSet;
    [SerializeField]
    float duration;

    [SerializeField]
    float updateInterval;



    public void startSetString(string targetText)
    {
        StartCoroutine(SetString(targetText, duration));
    }


    public IEnumerator SetString(string targetText, float duration)
    {
        float revealedCount = 0.0f;
        float startTime = Time.time;

        while (Time.time - startTime < duration)
        {
            toSet.text = (revealedCount>0f? targetText.Substring(0, Mathf.FloorToInt(revealedCount)):string.Empty) + RandomString(targetText.Length - Mathf.FloorToInt(revealedCount), true);

            yield return new WaitForSeconds(updateInterval);
            // Computed after the wait, so the first shown text is fully random; e.g. 2 s over 10
            // characters reveals one per 0.2 s, and 0.9 s gives 4.5, floored to 4.
            revealedCount = (Time.time - startTime) / (duration / targetText.Length);
        }

        toSet.text = targetText;
    }


    string RandomString(int size, bool lowerCase)
    {
        var builder = new StringBuilder();
        System.Random random = new System.Random();
        char ch;
        for (int i = 1; i < size + 1; i++)
        {
            // Codes 65 to 90 are 'A' to 'Z'; lowerCase turns them to 'a' to 'z'.
            ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
            builder.Append(ch);
        }
        if (lowerCase)
            return builder.ToString().ToLower();
        return builder.ToString();
    }

    public void reset()
    {
        toSet.text = string.Empty;
    }

}
