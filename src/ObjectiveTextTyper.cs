/*
 * Types a UI Text out one letter at a time. Start saves the text set in the editor, makes sure an
 * AudioSource exists, and starts a coroutine that clears the text and appends one character every
 * letterSpeed seconds, playing the clip for a letter only when no sound is playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveTextTyper : MonoBehaviour
{
    private Text textComp;
    private string whatText;
    private AudioSource source;
    public float letterSpeed = 0.05f;
    public AudioClip clip;
    // Use this for initialization
    void Start()
    {
        textComp = GetComponent<Text>();
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            source = gameObject.GetComponent<AudioSource>();
        }
        else
        {
            gameObject.AddComponent<AudioSource>();
            source = gameObject.GetComponent<AudioSource>();
        }
        // The text must be saved before TypeText clears it.
        whatText = textComp.text;
        StartCoroutine(TypeText());
    }

    private IEnumerator TypeText()
    {
        textComp.text = string.Empty;
        foreach (var letter in whatText.ToCharArray())
        {
            // This check keeps clips from stacking when letters come faster than the clip lasts.
            if (!source.isPlaying)
            {
                source.PlayOneShot(clip);
            }
            textComp.text += letter;
            yield return new WaitForSeconds(letterSpeed);
        }
    }
}
