// Stand-in for the BxLib cross-promotion SDK: the start screen's splash is None when ads are removed, else the mode set here.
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

        public static CrossPromotionManager Instance { get; } = new CrossPromotionManager();
        public bool deactivateBubbleCP { get; set; }

        /// <summary>The splash shown while ads are on; a test may set another.</summary>
        public Modes SplashMode = Modes.None;

        public Modes CrossPromotionSplashMode(bool adsRemoved)
        {
            return adsRemoved ? Modes.None : SplashMode;
        }
    }
}

namespace BxLib.CrossPromotion.Configuration
{
}
