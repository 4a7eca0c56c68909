/*
 * Declares an argument-free void delegate and a four-method interface that is told when a banner
 * loads, fails to load, is shown or is clicked.
 */
using UnityEngine;

namespace AppodealAds.Unity.iOS
{
    internal delegate void AppodealNativeDelegate();
}

namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        void onBannerLoaded();

        void onBannerFailedToLoad();

        void onBannerShown();

        void onBannerClicked();
    }
}
