using System;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;
using AlbeTix;
using AlbeTix.IxviRo;
using AlbeTix.IxviRo.CrossPromotion;

namespace AlbeTix.IxviRo
{
public class IxviRo : MonoBehaviour
{
	private static IxviRo s_instance = null;

	/*
	 * Private variables
	 */
	private List<IBXListener> _bxListeners;
	private string _defaultLanguage = String.Empty;
	private string _xmlFolder = String.Empty;
	private string _data = String.Empty;
	private XmlDocument _xmlDocument = null;
	private const string XML_FILENAME = "strings.xml";
	private const string XML_RESOURCES_PATH = "/Plugins/Android/res/";
	#pragma warning disable 0649
	[SerializeField]private bool	m_debug = false;
	#pragma warning restore 0649
	private bool	_crossPromotionInitialized = false;
	
	private Action<bool>	m_promptCallback = null;

	/*
	 * Methods
	 */

	private void Awake()
	{
		if (s_instance == null)
		{
			s_instance = this;
			DontDestroyOnLoad(gameObject);
			Initialize();
		}
		else
		{
			Destroy(gameObject);
		}
	}

	private void Initialize()
	{
		_bxListeners = new List<IBXListener>();
		_defaultLanguage = string.Empty;
		_xmlFolder = string.Empty;
		_data = string.Empty;
		_xmlDocument = null;
		_crossPromotionInitialized = false;
	}

	private void Start()
	{
		// Check if the CrossPromottion has been initialized because it could be already set via Java call on startup
		InitCrossPromotion();
	}

	/* 
	 * IxviRo.cs interface
	 */

	public void AddListener(IBXListener aListener)
	{
		_bxListeners.Add(aListener);
	}

	public void RemoveListener(IBXListener aListener)
	{
		foreach(IBXListener listener in _bxListeners)
		{
			if(listener==aListener)
			{
				_bxListeners.Remove(listener);
				break;
			}
		}
	}

	public void RemoveAllListener()
	{
		_bxListeners.Clear();
	}

	public void SetApplicationLanguage(string aLanguage)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("Setapplicationlanguage", aLanguage);
		#endif
	}

	public string GetApplicationLanguage()
	{
		string lang = "";
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		lang = IxviRo.CallStatic<string>("Getapplicationlanguage");
		#endif
		return lang;
	}

	public string GetLanguageValue(string property)
	{
		string val = "";
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		val = IxviRo.CallStatic<string>("getBXvalues",property,"-");
		#endif
		return val;
	}

	public void SetAdReward(int reward)
	{	
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("SetAdReward", reward);
		#endif
	}

	public int GetAdReward()
	{
		int val = 0;
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		val = IxviRo.CallStatic<int>("GetAdReward");
		#endif
		return val;
	}

	public void EnterGame()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("EnterInGame");
		#endif
	}
	
	public void ExitGame()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("ExitInGame");
		#endif
	}

	public void	SetGameNotification(string title, string description, int time, int priority)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("AddGameNotification", title, description, time, priority, 0, string.Empty);
		#endif
	}
	
	public void	SetGameNotification(string title, string description, int time, int priority, int repeats, string iconName)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("AddGameNotification", title, description, time, priority, repeats, iconName);
		#endif
	}

	public void	SetGameNotificationActive(bool aActive)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("SetGameNotificationActive", aActive);
		#endif
	}

	// Remove pending local notifications
	public void	ClearGameNotifications()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("ClearGameNotifications");
		#endif
	}

	public int GetIntProperty(string property, int defaultValue)
	{
		int intVal = defaultValue;
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		intVal = IxviRo.CallStatic<int>("GetIntProperty", property, defaultValue);
		#endif
		return intVal;
 	}

	public string GetStringProperty(string property, string defaultValue)
	{
		string returnVal = defaultValue;
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		returnVal = IxviRo.CallStatic<string>("GetStringProperty", property, defaultValue);
		#endif
		return returnVal;
	}

	public void GPGLogin()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("InitGooglePlayServices");
		#endif
	}

	public void GPGReportScore(long score, string id)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("SubmitScore", id, score);
		#endif
	}

	public void GPGShowLeaderboard(string id)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("ShowLeaderboard", id);
		#endif
	}

	public void GPGShowLeaderboards()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("ShowLeaderboards");
		#endif
	}

	public void GPShowAchievements()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("ShowAchievements");
		#endif
	}

	public void GPUnlockAchievement(string aAchievementId)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("UnlockAchievement", aAchievementId);
		#endif
	}

	public void GPUnlockIncrementalAchievement(string aAchievementId, int aIncrement)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("UnlockIncrementalAchievement", aAchievementId, aIncrement);
		#endif
	}

	public bool IsGPGAuthenticated()
	{
		bool value=false;
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		value = IxviRo.CallStatic<bool>("IsGooglePlayServicesConnected");
		#endif
		return value;
	}

	public void ShowGooglePlus()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("ShowGooglePlusOne");
		#endif
	}

	public void HideGooglePlus()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("HideGooglePlusOne");
		#endif
	}

	public void SetBannerPosition(int position)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("SetBannerPosition", position);
		#endif
	}

	public bool IsBannerShowing()
	{
		bool value=false;
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		value = IxviRo.CallStatic<bool>("IsBannerShowing");
		#endif
		return value;
	}


	public bool IsAdRewardAvailable()
	{
		bool value=false;
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		value = IxviRo.CallStatic<bool>("IsAdRewardAvailable");
		#endif
		return value;
	}

	public bool IsRewardedAdAvailableToShow()
	{
		bool value=false;
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		value = IxviRo.CallStatic<bool>("IsRewardedAdAvailableToShow");
		#endif
		return value;
	}



	/* 
	 * Listener methods 
	 */


	/** Listener for promt 
	 */
	private void OnPromptResult(string param)
	{
		if(m_promptCallback!=null)
		{
			m_promptCallback(bool.Parse(param));
		}
	}

	private void onAdExitClosedResult()
	{
		foreach(IBXListener listener in _bxListeners)
		{
			listener.onAdExitClosed();
		}
	}
	
	private void onAdLoadClosedResult()
	{
		foreach(IBXListener listener in _bxListeners)
		{
			listener.onAdLoadClosed();
		}
	}
    
	private void onAdLoseClosedResult()
	{
		foreach(IBXListener listener in _bxListeners)
		{
			listener.onAdLoseClosed();
		}
	}
	
	private void onAdRewardedClosedResult()
	{
		foreach(IBXListener listener in _bxListeners)
		{
			listener.onAdRewardedClosed();
		}
	}
	
	private void onAdsServerRequestCompleted()
	{
		InitCrossPromotion();
	}

	private void onAdWinClosedResult()
	{
		foreach(IBXListener listener in _bxListeners)
		{
			listener.onAdWinClosed();
		}
	}

	public static IxviRo GetInstance()
	{
		return s_instance;
	}

	private void InitCrossPromotion()
	{
		if(!_crossPromotionInitialized)
		{
			string crossPromotionAds = String.Empty;

			if(crossPromotionAds!=String.Empty)
			{
				Debug.Log("IxviRo - Setting crossPromotionAds with line: "+crossPromotionAds);
				if(CrossPromotionManager.GetInstance()!=null)
				{
					CrossPromotionManager.GetInstance().SetAds(crossPromotionAds);
				}
				_crossPromotionInitialized = true;
			}
		}
	}


	/* SHARE METHODS */

	public void Prompt(string title, string msg, Action<bool> callback)
	{
		m_promptCallback = callback;
		
		#if !UNITY_EDITOR && UNITY_ANDROID
		
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass ixviRo = new AndroidJavaClass("com.bridadex.IxviRo");
		ixviRo.CallStatic("ShowMsgWithCB", title, msg, "IxviRo", "OnPromptResult");
		
		#endif
	}

	public bool ShowRate()
	{
		return true;
	}

	public void OnRate(string url)
	{
		Application.OpenURL(url);
	}

	public void OnShare(string subject, string msg)
	{
		#if !UNITY_EDITOR
		
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("Share", subject, msg, GetInstance().GetStringProperty("market_url", "https://play.google.com/store/apps/details?id=com.solvonor.soccerflick"));
		
		#endif
	}

	/* Android-specific events */
	// Events

	public void OnLoaded()
	{
		#if !UNITY_EDITOR
		
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("OnLoaded");
		
		#endif
	}

	public void OnMoreGames()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("OnMoreGames");
		#endif
	}

	public void OnWin()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("OnWin", 1, 1);
		#endif
	}

	public void OnLose()
	{
		Debug.Log("IxviRo.OnLose()");
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("OnDie", 1, 1);
		#endif
	}

	public void OnPurchaseCompleted()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("SetAdsEnabled", false);
		#endif
	}

	public void OnCustomEvent()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("OnCustomEvent");
		#endif
	}

	public void SaveEvent(string aScreen, string aCategory, string aAction, string aLabel)
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("SaveEvent", aScreen, aCategory, aAction, aLabel);
		#endif
	}

	public void OnExit()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("OnExit");
		#endif
	}

	// Events new method
	public void ShowRewardedAd()
	{
		#if !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = curActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaClass IxviRo = new AndroidJavaClass ("com.bridadex.IxviRo");
		IxviRo.CallStatic("ShowRewardedAd");
		#endif
	}

	public bool Debugging
	{
		get { return m_debug; }
		set { m_debug = value; }
	}
}
}
