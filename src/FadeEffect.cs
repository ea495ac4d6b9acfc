using System;
using UnityEngine;

namespace UtilsExt
{
    public class FadeEffect : MonoBehaviour
    {
        public void FadeIn(Action onFinished)
        {
        }

        public void FadeOut(Action onFinished)
        {
        }
    }
}
