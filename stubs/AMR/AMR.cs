// Stand-in for the AMR ad SDK, an ad service: loading makes an ad ready (its ready callback comes on
// the next frame); showing a rewarded video calls show, complete and dismiss, in that order, on the
// next frame, as the watched ad would; an interstitial calls show and dismiss; a shown ad is no longer
// ready until it is loaded again.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AMR
{
	public class AMRSdkConfig
	{
		public string ApplicationIdAndroid, ApplicationIdIOS;
		public string BannerIdAndroid, BannerIdIOS;
		public string InterstitialIdAndroid, InterstitialIdIOS;
		public string RewardedVideoIdAndroid, RewardedVideoIdIOS;
		public string SubjectToGDPR, UserConsent;
	}

	public static class AMRSDK
	{
		private static Action<string, double> videoReady, interstitialReady;
		private static Action videoShow, videoDismiss, videoComplete, interstitialShow, interstitialDismiss;
		private static Action<string> videoFail, interstitialFail;
		private static bool videoLoaded, interstitialLoaded;

		/// <summary>The configuration last started with (GDPR consent included).</summary>
		public static AMRSdkConfig Config { get; private set; }
		/// <summary>How many rewarded videos and interstitials were shown.</summary>
		public static int RewardedShown { get; private set; }
		public static int InterstitialsShown { get; private set; }

		public static void startWithConfig(AMRSdkConfig config) { Config = config; }
		public static void startTestSuite(string[] zoneIds) { }
		public static bool initialized() { return Config != null; }

		public static void loadRewardedVideo()
		{
			Engine.Later(() => { videoLoaded = true; videoReady?.Invoke("standin", 1.0); });
		}
		public static void loadInterstitial()
		{
			Engine.Later(() => { interstitialLoaded = true; interstitialReady?.Invoke("standin", 1.0); });
		}
		public static bool isRewardedVideoReady() { return Config != null && videoLoaded; }
		public static bool isInterstitialReady() { return Config != null && interstitialLoaded; }

		public static void showRewardedVideo()
		{
			if (!isRewardedVideoReady()) { videoFail?.Invoke("no fill"); return; }
			videoLoaded = false;
			RewardedShown++;
			Engine.Later(() => { videoShow?.Invoke(); videoComplete?.Invoke(); videoDismiss?.Invoke(); });
		}
		public static void showInterstitial()
		{
			if (!isInterstitialReady()) { interstitialFail?.Invoke("no fill"); return; }
			interstitialLoaded = false;
			InterstitialsShown++;
			Engine.Later(() => { interstitialShow?.Invoke(); interstitialDismiss?.Invoke(); });
		}

		public static void setOnRewardedVideoReady(Action<string, double> a) { videoReady = a; }
		public static void setOnRewardedVideoShow(Action a) { videoShow = a; }
		public static void setOnRewardedVideoDismiss(Action a) { videoDismiss = a; }
		public static void setOnRewardedVideoComplete(Action a) { videoComplete = a; }
		public static void setOnRewardedVideoFail(Action<string> a) { videoFail = a; }
		public static void setOnInterstitialReady(Action<string, double> a) { interstitialReady = a; }
		public static void setOnInterstitialShow(Action a) { interstitialShow = a; }
		public static void setOnInterstitialFail(Action<string> a) { interstitialFail = a; }
		public static void setOnInterstitialDismiss(Action a) { interstitialDismiss = a; }

		public static void onPause() { }
		public static void onStop() { }
		public static void onStart() { }
		public static void onResume() { }
		public static void onDestroy() { }

		/// <summary>Forgets the configuration, the loaded ads and the counts.</summary>
		public static void Reset()
		{
			Config = null;
			videoLoaded = interstitialLoaded = false;
			RewardedShown = InterstitialsShown = 0;
		}
	}
}
