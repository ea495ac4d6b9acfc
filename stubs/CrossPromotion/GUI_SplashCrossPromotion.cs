// Stand-in for the BxLib cross-promotion SDK's splash screen: shows the promotion and reports when the player opens it.
using System;
using UnityEngine;

namespace BxLib.CrossPromotion
{
    public class GUI_SplashCrossPromotion : MonoBehaviour
    {
        public GameObject _panelInfo;

        private Action _onPromotionOpened;

        public void CloseInfoPanel()
        {
            _panelInfo.SetActive(false);
        }

        public void Initialize(Action onPromotionOpened)
        {
            _onPromotionOpened = onPromotionOpened;
            gameObject.SetActive(true);
            _panelInfo.SetActive(false);
        }

        /// <summary>The player taps the promotion.</summary>
        public void OpenPromotion()
        {
            _onPromotionOpened();
        }
    }
}
