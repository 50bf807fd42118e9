/*
 * Repeats for as long as the component runs: wait 3 seconds, enable TweenPosition for 0.9 seconds,
 * disable it, then start a fresh coroutine.
 */
using System.Collections;
using UnityEngine;

public class DelayTween : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(ContinueTween());
    }
    private IEnumerator ContinueTween()
    {
        yield return new WaitForSeconds(3);
        GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(0.9f);
        GetComponent<TweenPosition>().enabled = false;
        StartCoroutine(ContinueTween());
    }
}
