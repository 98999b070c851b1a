/*
 * Checks the ad, store and Google Play wrappers through the logs and counters they write. Each
 * test starts with Scene.Load on the main menu, which clears PlayerPrefs and the ad log. The store
 * test also clears the static instance and the store events, so that handlers from earlier runs
 * cannot fire. The Google Play test unsubscribes its handlers at the end for the same reason.
 */
using System;
using System.Collections.Generic;
using com.sdk.unity.google.gamecenter;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	/// <summary>
	/// Records each purchase callback as text, in order, so that the whole purchase sequence can be
	/// compared at once.
	/// </summary>
	class Shop : MonoBehaviour, IGSSInAppPurchases
	{
		public readonly List<string> results = new List<string> ();
		public void PurchaseSuccessful (string itemId) { results.Add ("bought " + itemId); }
		public void PurchaseCanceled (string itemId) { results.Add ("cancelled " + itemId); }
	}

	[Fact]
	public void Ads_show_unless_removed_but_rewarded_video_and_the_feedback_mail_is_escaped ()
	{
		Scene.Load ("Main_Menu");
		List<string> log = ConsoliAds.Instance.log;
		// Expected log order: showAd(1) logs "ShowAd 1", the exit ad logs "ShowAd 0", and
		// logScreen writes two entries, one for the screen and one for the event.
		ConsoliGSSUtills.showAd (1);
		ConsoliGSSUtills.showBanner ();
		ConsoliGSSUtills.hideBanner ();
		ConsoliGSSUtills.showExitAd ();
		ConsoliGSSUtills.logScreen ("Menu");
		Assert.Equal (new[] { "ShowAd 1", "showAdmobBanner", "hideAdmobBanner", "ShowAd 0", "LogScreen Menu", "firebase Menu UserDid Seen" }, log);

		log.Clear ();
		// After removeAds stores RemoveAds as 1 and logs hideAllAds, showAd writes nothing and
		// showBanner hides the banner, but the rewarded video is still requested.
		ConsoliGSSUtills.removeAds ();
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
		ConsoliGSSUtills.showAd (1);
		ConsoliGSSUtills.showBanner ();
		ConsoliGSSUtills.showRewardedVideo ();
		Assert.Equal (new[] { "hideAllAds", "HideBanner", "ShowAd 4" }, log);

		// The subject and the fixed body go into a mailto link with spaces encoded as %20.
		ConsoliGSSUtills.SendEmail ("Game feedback");
		Assert.Equal ("mailto:" + ConsoliAds.Instance.SupportEmail () + "?subject=Game%20feedback&body=Please%20Type%20Your%20Feedback%20Below", Application.openedURL);
	}

	[Fact]
	public void Purchases_are_unpaid_unless_approved_and_a_restore_needs_a_bought_item ()
	{
		Scene.Load ("Main_Menu");
		GSSInAppPurchases.instance = null;
		StoreEvents.OnMarketPurchase = null;
		StoreEvents.OnMarketPurchaseCancelled = null;
		StoreEvents.OnMarketPurchaseDeferred = null;
		StoreEvents.OnRestoreTransactionsFinished = null;
		GSSInAppPurchases store = Scene.Obj ("In App Purchases").AddComponent<GSSInAppPurchases> ();
		// A consumable SKU becomes a SingleUseVG and a non-consumable one a LifetimeVG, with the
		// SKU id as both the item id and the product id.
		store.SKUS = new List<SKU> { new SKU { ID = "coins", productType = ProductType.Consumable }, new SKU { ID = "remove_ads", productType = ProductType.NonConsumable } };
		PlayerLoop.Frame ();
		VirtualGood[] goods = new ConsoliStore ().GetGoods ();
		Assert.True (goods [0] is SingleUseVG && goods [1] is LifetimeVG);
		Assert.Equal ("remove_ads", goods [1].ItemId);
		Assert.Equal ("remove_ads", goods [1].PurchaseType.ProductId);

		Shop shop = Scene.Obj ("Shop").AddComponent<Shop> ();
		// Expected outcomes: an unanswered purchase and a deferred one are reported as cancelled,
		// and a restore with nothing bought reports nothing. Approved coins report bought but
		// leave the balance at 0. After remove_ads is approved, the restore reports "restored".
		GSSInAppPurchases.PurchaseItem ("remove_ads", shop);
		GSSInAppPurchases.restorePurchases ();
		SoomlaStore.AnswerNextPurchase (MarketAnswer.Deferred);
		GSSInAppPurchases.PurchaseItem ("coins", shop);
		SoomlaStore.AnswerNextPurchase (MarketAnswer.Approved);
		GSSInAppPurchases.PurchaseItem ("coins", shop);
		Assert.Equal (0, StoreInventory.GetItemBalance ("coins"));
		SoomlaStore.AnswerNextPurchase (MarketAnswer.Approved);
		GSSInAppPurchases.PurchaseItem ("remove_ads", shop);
		GSSInAppPurchases.restorePurchases ();
		Assert.Equal (new[] { "cancelled remove_ads", "cancelled coins", "bought coins", "bought remove_ads", "bought restored" }, shop.results);

		// A second store component removes its own object after a frame and leaves the first as
		// the instance.
		Scene.Obj ("In App Purchases (1)").AddComponent<GSSInAppPurchases> ();
		PlayerLoop.Frame ();
		Assert.Null (GameObject.Find ("In App Purchases (1)"));
		Assert.Same (store, GSSInAppPurchases.instance);
	}

	[Fact]
	public void Google_Play_games_signs_in_on_the_local_network_and_reads_back_the_high_score ()
	{
		Scene.Load ("Main_Menu");
		Application.platform = (RuntimePlatform)1;
		// This sign-in happens before the platform is Android and before the wrapper exists, and
		// it must not count.
		GooglePlayCenterWrapper.beginSignIn ();
		Application.platform = RuntimePlatform.Android;
		Scene.Obj ("Google Play").AddComponent<GooglePlayCenterWrapper> ();
		int signIns = 0, scores = 0;
		Action signedIn = () => signIns++, scored = () => scores++;
		GooglePlayCenterWrapper.onSignInSucceededEvent += signedIn;
		GooglePlayCenterWrapper.HighScoreGetwithPlayerNameSuccess += scored;
		PlayerLoop.Frame ();

		// Carrier data does not sign in. On a local network two calls give one sign-in, so a
		// repeat call while signed in does not raise the event again.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		GooglePlayCenterWrapper.beginSignIn ();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.Equal (0, signIns);
		GooglePlayCenterWrapper.beginSignIn ();
		GooglePlayCenterWrapper.beginSignIn ();
		Assert.Equal (1, signIns);
		Assert.True (GooglePlayCenterWrapper.isSignedIn ());

		// The higher of 120 and 90 comes back with the player's name, and the success event fires
		// once.
		GooglePlayCenterWrapper.SubmitScore ("board", 120);
		GooglePlayCenterWrapper.SubmitScore ("board", 90);
		GooglePlayCenterWrapper.GetHighScore ("board");
		Assert.Equal (1, scores);
		Assert.Equal (GoogleGameCenter.playerName, GooglePlayCenterWrapper.topScoreInfo.name);
		Assert.Equal (120, GooglePlayCenterWrapper.topScoreInfo.score);

		GooglePlayCenterWrapper.unlockAchievement ("first_level");
		GooglePlayCenterWrapper.showAcievements ();
		GooglePlayCenterWrapper.showLeaderboard ("board");
		Assert.Equal (new[] { "UnlockAchievement first_level", "ShowAchievements", "ShowScore board" }, GoogleGameCenter.instance ().calls);
		GooglePlayCenterWrapper.onSignInSucceededEvent -= signedIn;
		GooglePlayCenterWrapper.HighScoreGetwithPlayerNameSuccess -= scored;
	}
}
