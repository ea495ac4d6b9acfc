// Stand-in for the BxLib cross-promotion SDK's splash screen component.
using System;
using UnityEngine;

namespace BxLib.CrossPromotion
{
    public class GUI_SplashCrossPromotion : MonoBehaviour
    {
        public GameObject _panelInfo;

        public void CloseInfoPanel()
        {
        }

        public void Initialize(Action onPromotionOpened)
        {
        }
    }
}
