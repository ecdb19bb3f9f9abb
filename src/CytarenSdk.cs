/*
 * Sets up and shows ads and relays purchase callbacks through one MonoBehaviour that persists
 * across scenes. Awake keeps a single instance, and Start calls OnInit. OnInit runs payment,
 * rewarded-video and banner/interstitial setup once per app session, guarded by a static flag.
 * Rewarded video first tries the Unity Ads "rewardedVideo" placement and falls back to an AdMob
 * rewarded client when admobVideoId is set. Completion callbacks live in static fields, so each
 * new request replaces the previous one's. Native calls go through currentActivity and are skipped
 * while it is null, and the next allowed video time is kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GoogleMobileAds.Android;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using GoogleMobileAds;
public class CytarenSdk : MonoBehaviour
{
					public const int POS_TOP = 0;
					public const int POS_BTOM = 1;
					public const int TYPE_BIG = 0;
					public const int TYPE_SMALL = 1;
					private const int AD_DURATION = 120;

					public GameObject moregameObj;
					public string UCAppId;
					public string UCAppName;

					public List<string> iapItemIntegrateId;
					public List<string> intouchIapItemOriginId;
					public List<string> iapItemOriginId;


					/// <summary>
					/// Static total changed only by TestPaySuc, which adds 100 per call; it starts
					/// again from 0 when the app restarts.
					/// </summary>
					private static int curCoin = 0;



					private static int pause_index;

					private static int resume_index;

					private static bool homeAd = false;

					private static bool handAd = false;


					private static InterstitialClient interstitialAd;
                    private static BannerClient bannerAd;
					private static RewardBasedVideoAdClient videoAd;
					private static GoogleMobileAds.Api.BannerView bannerView;
					/// <summary>
					/// Callback stored by ShowVideoAd for the AdMob path and invoked by
					/// OnRewardedVideoComplete when AdMob reports a reward.
					/// </summary>
					private static Action admobVideoComplete;
					public static event Action VideoComplete;
					/// <summary>
					/// Raised with the purchased item id by OnPaySuccess and by PaySuccessInTouch.
					/// </summary>
					public static event Action<string> PaySuccess;

					private AndroidJavaObject currentActivity;
					private AndroidJavaClass jc;
					private static CytarenSdk _instance;
					private float curTime = 0;
					/// <summary>
					/// Set by InitPaySucess once payment setup reports success.
					/// </summary>
					public static bool IsInitSuc = false;
					/// <summary>
					/// Static, so the setup in OnInit runs at most once per app session, even
					/// across scene loads.
					/// </summary>
					public static bool IsAdInitDone = false;
					public string uMengKey;
					private GameObject curMoreGameObj;
					private AndroidJavaObject mActivity;
					private bool isFirst;
					public string intouchAppId = string.Empty;
					public string intouchAppKey = string.Empty;
					private string _log;

					public string logInfo
					{
										get { return _log; }
					}
					public string curGamePackage = string.Empty;
					private string adUnitId = "ADMOB_INTERSTITIAL_UNIT_ID";
                    private string adBannerId = "ADMOB_BANNER_UNIT_ID";
                    private string unityVideoId = "UNITY_ADS_GAME_ID";
					/// <summary>
					/// When this is empty, ShowVideoAd has no AdMob fallback and only shows a "not
					/// ready" toast.
					/// </summary>
					private static string admobVideoId = string.Empty;
					private static string lastWatchVideoTime = string.Empty;
					/// <summary>
					/// PlayerPrefs key under which SetLastWatchTime stores the next allowed watch
					/// time as text.
					/// </summary>
					private static string watchVideoTimeTag = "watchVideoTime";
					/// <summary>
					/// Cooldown in seconds added by SetLastWatchTime; 3600 gives one hour between
					/// rewarded videos.
					/// </summary>
					private static float collingDownTime = 3600;
					private static string debug_test = string.Empty;
					private static DateTime lastWatchDateTime;
					/// <summary>
					/// Loaded in InitVideoAd, defaulting to the current time, so a first launch
					/// starts with the cooldown already over.
					/// </summary>
					private static DateTime nextWatchDateTime;

					private void InitMoreGame()
					{
					}
					public void OpenMoreGame()
					{
					}

					public void CloseMoreGame()
					{
					}

					public void OpenQuitGame()
					{
					}

					public void CloseQuitGame()
					{
					}

					/// <summary>
					/// Setup order is payment, then video ads, then banner and interstitial;
					/// InitMoreGame runs on every call, unlike the guarded block.
					/// </summary>
					public void OnInit()
					{
										if (!IsAdInitDone)
										{
															IsAdInitDone = true;
															InitPay();
															InitVideoAd();
															InitAd();
										}
										InitMoreGame();
					}

					public void InitVideoAd()
					{
										// Unity Ads starts on every platform with test mode off;
										// only the AdMob client below is limited to Android.
										Advertisement.Initialize(unityVideoId, false);
										// Parses the text written by SetLastWatchTime using the
										// current culture; a missing key falls back to the current
										// time.
										nextWatchDateTime = DateTime.Parse(PlayerPrefs.GetString(watchVideoTimeTag, DateTime.Now.ToString()));
										if (Application.platform != RuntimePlatform.Android)
															return;
										CreateVideoAd();
					}

					public void TestVideoSuc()
					{
					}

					/// <summary>
					/// Requests the next interstitial as soon as one closes, so the following
					/// ShowInterstitial usually finds one ready.
					/// </summary>
					private void OnAdClosed(object sender, System.EventArgs e)
					{
										LoadInterstitialAd();
					}

					private static void OnRewardedVideoComplete(object sender, GoogleMobileAds.Api.Reward _reward)
					{
										if (admobVideoComplete != null)
															admobVideoComplete();
					}

					private static void CreateVideoAd()
					{
										videoAd = GoogleMobileAdsClientFactory.BuildRewardBasedVideoAdClient() as RewardBasedVideoAdClient;
										videoAd.CreateRewardBasedVideoAd();
										// Removing before adding keeps at most one
										// OnRewardedVideoComplete handler on the client.
										videoAd.OnAdRewarded -= OnRewardedVideoComplete;
										videoAd.OnAdRewarded += OnRewardedVideoComplete;
										LoadAdmobVideoAd();
					}
					private static void LoadAdmobVideoAd()
					{
										AdRequest.Builder builder = new AdRequest.Builder();
										AdRequest request = builder.Build();
										videoAd.LoadAd(request, admobVideoId);
					}
					/// <summary>
					/// If nothing is loaded, this starts a load instead, so a later call can show
					/// it.
					/// </summary>
					private static void PlayAdmobVideoAd()
					{
										if (videoAd.IsLoaded())
							videoAd.ShowRewardBasedVideoAd();
										else
										{
														LoadAdmobVideoAd();
										}
					}

					private void CreateBannerAd()
					{
										// Smart-size banner anchored at the bottom and loaded
										// right away; InitAd creates it on every platform.
										bannerView = new GoogleMobileAds.Api.BannerView(adBannerId, AdSize.SmartBanner, AdPosition.Bottom);
										AdRequest request = new AdRequest.Builder().Build();
										bannerView.LoadAd(request);
					}

					/// <summary>
					/// Reloads content into the existing banner, so CreateBannerAd (through InitAd)
					/// must have run first.
					/// </summary>
					public void LoadBannerAd()
					{
										AdRequest.Builder builder = new AdRequest.Builder();
										AdRequest request = builder.Build();
										bannerView.LoadAd(request);
					}

					public void HideBannerAd()
					{
										bannerView.Hide();
					}

					public void ShowBannerAd()
					{
										bannerView.Show();
					}

					/// <summary>
					/// Creates the client but loads nothing. The first ShowAdmobInterstitialAd call
					/// only starts a load, a later call shows it, and closing it triggers the next
					/// load through OnAdClosed.
					/// </summary>
					private void CreateInterstitialAd()
					{
										interstitialAd = GoogleMobileAdsClientFactory.BuildInterstitialClient() as InterstitialClient;
										interstitialAd.CreateInterstitialAd(adUnitId);
										interstitialAd.OnAdClosed -= OnAdClosed;
										interstitialAd.OnAdClosed += OnAdClosed;
					}
					private void LoadInterstitialAd()
					{
										AdRequest.Builder builder = new AdRequest.Builder();
										AdRequest request = builder.Build();
										interstitialAd.LoadAd(request);
					}
					private void ShowAdmobInterstitialAd()
					{
										if (interstitialAd.IsLoaded())
											interstitialAd.ShowInterstitial();
										else
											LoadInterstitialAd();
					}

					public static void PlayVideo(Action _videoComplete = null)
					{
										ShowVideoAd(_videoComplete);
					}

					/// <summary>
					/// A null or blank tag falls back to "default".
					/// </summary>
					private string adTag()
					{
										string tag = string.Empty;
										if (tag == null || tag.Trim().Length == 0)
										{
															return "default";
										}
										return tag;
					}

					/// <summary>
					/// Falls back to a scene search when Awake has not set _instance yet; returns
					/// null if no CytarenSdk exists.
					/// </summary>
					public static CytarenSdk Instance
					{
							get
							{
									if (_instance == null)
											_instance = FindObjectOfType(typeof(CytarenSdk)) as CytarenSdk;
									return _instance;
							}
					}

					private void Awake()
					{
										name = "CytarenSdk";
										// A second copy, for example after reloading the starting
										// scene, destroys itself, and the first instance survives
										// scene loads.
										if (_instance != null && _instance != this)
										{
															Destroy(gameObject);
										}
										else
										{
															_instance = this;
															DontDestroyOnLoad(this);
										}
					}
					private void InitPay()
					{
										Debug.Log("Start InitSDK!");

					}

					public void InitPaySucess()
					{
										IsInitSuc = true;
					}

					public void OnPaySuccess(string _id)
					{
										PaySuccess(_id);
					}
					/// <summary>
					/// inTouch monetize
					/// </summary>
					/// <param name="_goods_id">_goods_id;orderid</param>
					public void PaySuccessInTouch(string _goods_id)
					{
										// Input format is "item;order". For "coin100;A42",
										// PaySuccess gets "coin100" and DeleteOrderId gets "A42".
										// Input without ';' is ignored, and fields after the
										// second are unused.
										string[] tempGoodsId = _goods_id.Split(';');
										if (tempGoodsId == null)
															return;
										if (tempGoodsId.Length < 2)
															return;
										PaySuccess(tempGoodsId[0]);
										DeleteOrderId(tempGoodsId[1]);
					}

					/// <summary>
					/// Linear, case-sensitive search of iapItemOriginId that returns -1 when
					/// absent; _itemName must not be null.
					/// </summary>
					public int GetItemIdx(string _itemName)
					{
										for (int i = 0; i < iapItemOriginId.Count; i++)
										{
															if (_itemName.Equals(iapItemOriginId[i]))
																				return i;
										}
										return -1;
					}

					/// <summary>
					/// Reverse of GetItemIdx; an index out of range gives an empty string.
					/// </summary>
					public string GetIteamName(int _idx)
					{
										if (_idx < 0 || _idx >= iapItemOriginId.Count)
															return string.Empty;
										return iapItemOriginId[_idx];
					}

					/// <summary>
					/// Calls the static Java method "deleteOrderId" on currentActivity's class; it
					/// does nothing while currentActivity is null.
					/// </summary>
					public void DeleteOrderId(string _orderId)
					{
										if (currentActivity != null)
															currentActivity.CallStatic("deleteOrderId", _orderId);
					}

					/// <summary>
					/// An out-of-range index is ignored; otherwise the index is mapped to its id in
					/// iapItemOriginId and passed to the string overload.
					/// </summary>
					public void PayFor(int _idx)
					{
										string proID = string.Empty;
										if (_idx < 0 || _idx >= iapItemOriginId.Count)
											return;
										proID = iapItemOriginId[_idx];
										PayFor(proID);
					}

					public void PayFor(string _pId)
					{
					}
					/// <summary>
					/// Relsease the SDK
					/// </summary>
					public void ReleaseSdk()
					{
										Debug.Log("OnDestroy!");
					}

					/// <summary>
					/// Init the SDK Ads     
					/// </summary>
					private void InitAd()
					{
										CreateBannerAd();
										if (Application.platform != RuntimePlatform.Android)
															return;
										CreateInterstitialAd();
					}
					/// <summary>
					/// test
					/// </summary>
					public void ShowInterstitial()
					{
										if (Application.platform != RuntimePlatform.Android)
															return;
					
						                ShowAdmobInterstitialAd();
						
										curTime = Time.time;
					}
					/// <summary>
					/// 隐藏banner广告
					/// </summary>
					public void CloseBanner()
					{
										HideBannerAd();
					}

					public void OnQuit()
					{
										if (currentActivity != null)
															currentActivity.CallStatic("OnQuit");
					}
					private void VideoSuc()
					{
										Debug.Log("Video Suc!!!");
					}

					public void ToastTextTest(string _text)
					{

										if (currentActivity != null)
						                    currentActivity.CallStatic("ToastText",_text);
					}

					void OnGUI()
					{
					}

					void Start()
					{
										OnInit();
					}

					/// <summary>
					/// The id is ignored; each call adds 100, so the third call toasts "get total
					/// coin===300".
					/// </summary>
					public void TestPaySuc(string _id)
					{

										curCoin += 100;
										showToast("get total coin===" + curCoin);
					}

					void Update()
					{
					}


					/// <summary>
					/// Reads UnityPlayer.currentActivity on each call instead of the
					/// currentActivity field. It builds the Toast inside runOnUiThread because
					/// Android views must be touched on the UI thread, and duration 1 is
					/// Toast.LENGTH_LONG.
					/// </summary>
					public static void showToast(string msg)
					{

										if (Application.platform != RuntimePlatform.Android)
															return;

										AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
										AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
										jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
										{
															using (AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast"))
															{
																				AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", jo, msg, 1);
																				toast.Call("show");
															}
						}));
					}

					/// <summary>
					/// True only when the id is listed in iapItemIntegrateId.
					/// </summary>
					private bool IsproIdLegal(string _id)
					{
										if (iapItemIntegrateId.Contains(_id))
										{
															return true;
										}
										return false;
					}
					/// <summary>
					/// 用来获得整合后得产品id
					/// </summary>
					/// <returns>The product identifier.</returns>
					/// <param name="_idx">Index.</param>
					public string GetProductId(int _idx)
					{
										return "id is null";
					}

					/// <summary>
					/// Asks native "getSkuInfo" for the product and keeps _price when there is no
					/// activity or the reply is null, empty or one character long, such as "$".
					/// </summary>
					public string GetProductInfo(string _product_id, string _price)
					{
										string result = _price;
										if (currentActivity != null)
										{
															result = currentActivity.CallStatic<string>("getSkuInfo", _product_id);
															if (result == null || result.Equals(string.Empty) || result == string.Empty
																	|| result.Length < 2)
															{
																				result = _price;
															}
										}
										return result;
					}

					/// <summary>
					/// 用来获得intouch产品id
					/// </summary>
					/// <returns>The identifier.</returns>
					/// <param name="id">Identifier.</param>
					public string GetProductIdentifier(string id)
					{
										return id;
					}

					public static bool isShowing
					{
							get { return Advertisement.isShowing; }
					}

					public static bool isSupported
					{
							get { return Advertisement.isSupported; }
					}

					public static bool isInitialized
					{
							get { return Advertisement.isInitialized; }
					}

					public static bool IsReady()
					{
							return IsReady(null);
					}

					/// <summary>
					/// An empty id becomes null, which makes Unity Ads check its default placement.
					/// </summary>
					public static bool IsReady(string zoneID)
					{
										if (string.IsNullOrEmpty(zoneID))
											zoneID = null;
							return Advertisement.isReady(zoneID);
					}

					/// <summary>
					/// If the Unity placement is ready, it plays with the callback. Otherwise, with
					/// no AdMob id, only a toast is shown; with an id, the AdMob video plays when
					/// loaded, or a load starts and the toast is shown.
					/// </summary>
					public static void ShowVideoAd(Action handleFinished)
					{
										if (!IsReady("rewardedVideo"))
										{
															if (admobVideoId == string.Empty)
															{
																				showToast("Sorry,video is not ready ,please wait !");
															}
														
															else
															{
																				if (videoAd.IsLoaded())
																				{
																									PlayAdmobVideoAd();
																									// Stored after the show call;
																									// OnRewardedVideoComplete reads it when AdMob
																									// reports the reward.
																									admobVideoComplete = handleFinished;
																				}
																				else
																				{
																									// Nothing is stored for this request, so no callback
																									// fires for it.
																									LoadAdmobVideoAd();
																									showToast("Sorry,video is not ready ,please wait !");
																				}
															}

															return;
										}
						
										ShowAd("rewardedVideo", handleFinished);
					}

					/// <summary>
					/// Called at 14:00, this stores 15:00 as the next allowed time and persists it,
					/// so the cooldown survives restarts.
					/// </summary>
					public static void SetLastWatchTime()
					{
										nextWatchDateTime = DateTime.Now.AddSeconds(collingDownTime);
										PlayerPrefs.SetString(watchVideoTimeTag, nextWatchDateTime.ToString());
					}

					public static bool IsCoolingDownOver()
					{
										// True only once the current time is strictly past the
										// stored next time.
										if (DateTime.Compare(DateTime.Now, nextWatchDateTime) > 0)
										{
															return true;
										}
										return false;
					}

					/// <summary>
					/// Formats the remaining minutes and seconds; 59 minutes 59 seconds left gives
					/// "59:59".
					/// </summary>
					public static string GetCoolingDownTime()
					{
										TimeSpan t = nextWatchDateTime - DateTime.Now;
										return string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
					}

					public static void ShowAd()
					{
										ShowAd(null, null, null, null, null);
					}

					public static void ShowAd(string zoneID)
					{
										ShowAd(zoneID, null, null, null, null);
					}

					public static void ShowAd(string zoneID, Action handleFinished)
					{
										ShowAd(zoneID, handleFinished, null, null, null);
					}

					public static void ShowAd(string zoneID, Action handleFinished, Action handleSkipped)
					{
										ShowAd(zoneID, handleFinished, handleSkipped, null, null);
					}
					/// <summary>
					/// 除了成功看完广告需要特别的回馈外，其他暂时没有。
					/// </summary>
					/// <param name="zoneID"></param>
					/// <param name="handleFinished"></param>
					/// <param name="handleSkipped"></param>
					/// <param name="handleFailed"></param>
					public static void ShowAd(string zoneID, Action handleFinished, Action handleSkipped, Action handleFailed)
					{
										ShowAd(zoneID, handleFinished, handleSkipped, handleFailed, null);
					}

					/// <summary>
					/// These four static callbacks are overwritten by each ShowAd call, so
					/// HandleShowResult runs the ones from the latest call.
					/// </summary>
					private static Action _handleFinished;

					private static Action _handleSkipped;

					private static Action _handleFailed;

					private static Action _onContinue;

					/// <summary>
					/// When the placement is not ready, it only logs a warning; the callbacks stay
					/// stored, but no result arrives for them.
					/// </summary>
					public static void ShowAd(string zoneID, Action handleFinished, Action handleSkipped, Action handleFailed,
						Action onContinue)
					{
										if (string.IsNullOrEmpty(zoneID))
											zoneID = null;
										_handleFinished = handleFinished;
										_handleSkipped = handleSkipped;
										_handleFailed = handleFailed;
										_onContinue = onContinue;

										if (Advertisement.isReady(zoneID))
										{
															Debug.Log("Showing ad now...");
															ShowOptions options = new ShowOptions();
															options.resultCallback = HandleShowResult;
															// Asks Unity Ads to pause the game while the ad is
															// on screen.
															options.pause = true;
															Advertisement.Show(zoneID, options);
										}
										else
										{
															Debug.LogWarning(String.Format("Unable to show ad. The ad placement zone {0} is not ready.",
									object.ReferenceEquals(zoneID, null) ? "default" : zoneID));
										}
					}

					/// <summary>
					/// Runs the callback matching the result, then runs _onContinue whatever the
					/// result was.
					/// </summary>
					private static void HandleShowResult(ShowResult result)
					{

										switch (result)
										{
											case ShowResult.Finished:
														Debug.Log("The ad was successfully shown.");
														if (!object.ReferenceEquals(_handleFinished, null))
														{
																		_handleFinished();
														}
														break;
											case ShowResult.Skipped:
														Debug.LogWarning("The ad was skipped before reaching the end.");
														if (!object.ReferenceEquals(_handleSkipped, null))
														{
																		_handleSkipped();
														}
														break;
											case ShowResult.Failed:
														Debug.LogError("The ad failed to be shown.");
														if (!object.ReferenceEquals(_handleFailed, null))
														{
																		_handleFailed();
														}
														break;
										}

										if (!object.ReferenceEquals(_onContinue, null))
										{
															_onContinue();
										}
					}
		}
