/*
 * Delays a fade's callback: FadeIn and FadeOut both start the same coroutine, which waits _time
 * seconds and then calls the action once.
 */
using System;
using System.Collections;
using UnityEngine;

namespace UtilsExt
{
    /// <summary>
    /// A full-screen fade that calls back once it is done.
    /// </summary>
    public class FadeEffect : MonoBehaviour
    {
        [SerializeField] private float _time = 0.5f;

        public void FadeIn(Action onFinished)
        {
            StartCoroutine(iFade(onFinished));
        }

        public void FadeOut(Action onFinished)
        {
            StartCoroutine(iFade(onFinished));
        }

        private IEnumerator iFade(Action onFinished)
        {
            // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the wait does not
            // end.
            yield return new WaitForSeconds(_time);
            onFinished();
        }
    }
}
