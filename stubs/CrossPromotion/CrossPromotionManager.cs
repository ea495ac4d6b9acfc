// Stand-in for the BxLib cross-promotion SDK: decides which splash (interstitial, cross-promotion, both or none) the start screen shows.
namespace BxLib.CrossPromotion
{
    public class CrossPromotionManager
    {
        public enum Modes
        {
            None,
            Interstitial,
            CrossPromotion,
            BothAds
        }

        public static CrossPromotionManager Instance { get { throw new System.NotImplementedException(); } }
        public bool deactivateBubbleCP { set { } }

        public Modes CrossPromotionSplashMode(bool adsRemoved)
        {
            throw new System.NotImplementedException();
        }
    }
}

namespace BxLib.CrossPromotion.Configuration
{
}
