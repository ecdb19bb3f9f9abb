/*
 * Tests the ad and purchase facade. CytarenSdk turns purchase strings into PaySuccess events and
 * looks items up by index. It keeps the instance that was read before its own Awake, and keeps the
 * video cool-down in PlayerPrefs across runs. IxviRo relays the native side's SendMessage
 * callbacks to registered IBXListener objects. The cool-down test resets the engine and calls
 * NewProcess between runs, so only PlayerPrefs carries over.
 */
using System;
using System.Collections.Generic;
using AlbeTix.IxviRo;
using UnityEngine;
using Xunit;

public class AdFacadeTests : EngineTest
{
    /// <summary>
    /// Records each callback under a short name, so the order in which IxviRo calls a listener can
    /// be compared as a list.
    /// </summary>
    private class Listener : IBXListener
    {
        public List<string> heard = new List<string>();
        public void onAdExitClosed() { heard.Add("exit"); }
        public void onAdLoadClosed() { heard.Add("load"); }
        public void onAdLoseClosed() { heard.Add("lose"); }
        public void onAdRewardedClosed() { heard.Add("rewarded"); }
        public void onAdWinClosed() { heard.Add("win"); }
    }

    [Fact]
    public void PaySuccessReportsTheGoodsOfAGoodsOrderLineAndItemsAreLookedUpByIndex()
    {
        Boot();
        CytarenSdk sdk = CytarenSdk.Instance;
        List<string> paid = new List<string>();
        Action<string> onPaid = id => paid.Add(id);
        // PaySuccess is static, so the handler is removed in finally; left attached, it would
        // outlive this test in the process.
        CytarenSdk.PaySuccess += onPaid;
        try
        {
            sdk.PaySuccessInTouch("team.italy;order-7");
            // An id with no ';' part is expected to raise nothing: only team.italy, the part
            // before ';', reaches the handler.
            sdk.PaySuccessInTouch("team.spain");
        }
        finally
        {
            CytarenSdk.PaySuccess -= onPaid;
        }
        Assert.Equal(new[] { "team.italy" }, paid);
        Assert.Equal(1, sdk.GetItemIdx("team.italy"));
        Assert.Equal(-1, sdk.GetItemIdx("team.france"));
        Assert.Equal("unlock.all", sdk.GetIteamName(2));
        // An index with no item gives an empty name rather than an exception.
        Assert.Equal("", sdk.GetIteamName(3));
    }

    private class ReadsSdkOnAwake : MonoBehaviour
    {
        private void Awake() { Assert.NotNull(CytarenSdk.Instance); }
    }

    [Fact]
    public void AnSdkReadBeforeItsAwakeStaysAndItsBannerLoadsShowsAndHides()
    {
        CytarenSdk.IsAdInitDone = false;
        GameObject go = new GameObject("Ads");
        // The object is inactive while its components are added, so no Awake runs until
        // SetActive(true); ReadsSdkOnAwake reads Instance during that activation, possibly before
        // CytarenSdk's own Awake.
        go.SetActive(false);
        go.AddComponent<ReadsSdkOnAwake>();
        CytarenSdk sdk = go.AddComponent<CytarenSdk>();
        go.SetActive(true);
        Engine.Frame();
        // The component read early must remain the instance rather than be destroyed as a second
        // copy; the != null check uses Unity's destroyed-object comparison.
        Assert.Same(sdk, CytarenSdk.Instance);
        Assert.True(sdk != null);

        sdk.LoadBannerAd();
        sdk.ShowBannerAd();
        sdk.CloseBanner();
    }

    [Fact]
    public void TheVideoCoolDownIsReadAtStartAndAWatchStartsAnHour()
    {
        // A stored end five minutes in the past means the cool-down is already over when the SDK
        // reads it at start.
        PlayerPrefs.SetString("watchVideoTime", DateTime.Now.AddMinutes(-5).ToString());
        CytarenSdk.IsAdInitDone = false;
        Boot();
        Assert.True(CytarenSdk.IsCoolingDownOver());

        Engine.Reset();
        NewProcess();
        // The stored time is when the cool-down ends: 30 minutes ahead leaves 29 minutes and some
        // seconds, shown as 29:ss.
        PlayerPrefs.SetString("watchVideoTime", DateTime.Now.AddMinutes(30).ToString());
        CytarenSdk.IsAdInitDone = false;
        Boot();
        Assert.False(CytarenSdk.IsCoolingDownOver());
        Assert.StartsWith("29:", CytarenSdk.GetCoolingDownTime());

        // SetLastWatchTime moves the end to an hour from now, so a moment later the remainder is
        // just under 60 minutes, 59:59.
        CytarenSdk.SetLastWatchTime();
        Assert.Equal("59:59", CytarenSdk.GetCoolingDownTime());
    }

    [Fact]
    public void IxviRoHandsEachCallbackToItsListenersUntilRemoved()
    {
        Boot();
        Listener kept = new Listener(), removed = new Listener();
        IxviRo.GetInstance().AddListener(kept);
        IxviRo.GetInstance().AddListener(removed);
        GameObject bridge = GameObject.Find("IxviRo");
        // The native side's names carry a Result suffix, and each is expected to reach the
        // listener method with the same stem, in this order.
        string[] callbacks = { "onAdExitClosedResult", "onAdLoadClosedResult", "onAdLoseClosedResult", "onAdRewardedClosedResult", "onAdWinClosedResult" };
        foreach (string callback in callbacks)
            bridge.SendMessage(callback);
        Assert.Equal(new[] { "exit", "load", "lose", "rewarded", "win" }, removed.heard);

        // After removal, the removed listener stays at its five entries while the kept one gets a
        // sixth, rewarded.
        IxviRo.GetInstance().RemoveListener(removed);
        bridge.SendMessage("onAdRewardedClosedResult");
        Assert.Equal(5, removed.heard.Count);
        Assert.Equal(6, kept.heard.Count);
        Assert.Equal("rewarded", kept.heard[5]);
    }
}
