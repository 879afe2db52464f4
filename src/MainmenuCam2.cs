/*
 * Runs a menu intro on a timer. Start launches two coroutines in the same frame: after 2 seconds
 * one plays the "anim" clip, and after 3 seconds the other swaps the active camera from cam1 to
 * cam2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainmenuCam2 : MonoBehaviour
{
    public GameObject cam1;
    public GameObject cam2;

    void Start()
    {
        StartCoroutine(PlayAnim());
        StartCoroutine(SwitchCameras());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(2.0f);
        // The object needs an Animation component that has a clip named "anim".
        gameObject.GetComponent<Animation>().Play("anim");
    }
    IEnumerator SwitchCameras()
    {
        yield return new WaitForSeconds(3.0f);
        cam1.SetActive(false);
        cam2.SetActive(true);
    }
}
