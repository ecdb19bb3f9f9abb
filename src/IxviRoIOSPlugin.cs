/*
 * Exposes the native iOS side of IxviRo to C# as static methods. Each private extern is bound with
 * DllImport("__Internal") to a C function linked into the iOS app. Each public wrapper forwards
 * its arguments unchanged and returns the native result. The three string getters also turn a
 * returned C string pointer into a managed string.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Has no fields and every member is static, so it is used without creating an instance.
/// </summary>
public class IxviroIOSPlugin
{

	/// <summary>
	/// "__Internal" resolves the symbol from the app binary itself, so each name below must exactly
	/// match, including case, a C function compiled into the iOS build. These bindings resolve
	/// nothing in the editor or on other platforms.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void IxviRo_BeforeExit();
	[DllImport ("__Internal")]
	private static extern void IxviRo_CacheInterstitial();
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterCustomPlace(string aPlace);
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterExitSettingsMenu();
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterInGame();
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterMainMenu();
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterPause();
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterSelectLevelMenu();
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterSelectWorldMenu();
	[DllImport ("__Internal")]
	private static extern void IxviRo_EnterSettingsMenu();
	[DllImport ("__Internal")]		
	private static extern void IxviRo_EnterStoreMenu();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_ExitCustomPlace(string aPlace);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_ExitInGame();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_ExitMainMenu();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_ExitPause();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_ExitSelectLevelMenu();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_ExitSelectWorldMenu();
	[DllImport ("__Internal")]		
	private static extern void IxviRo_ExitStoreMenu();
	[DllImport ("__Internal")]	
	private static extern int IxviRo_getAdReward();
	/// <summary>
	/// Returns a raw pointer instead of a string so the wrapper controls the conversion; the two
	/// other string getters follow the same pattern.
	/// </summary>
	[DllImport ("__Internal")]	
	private static extern System.IntPtr IxviRo_getApplicationLanguage();
	[DllImport ("__Internal")]	
	private static extern int IxviRo_getIntProperty(string aProperty, int aDefault);
	[DllImport ("__Internal")]	
	private static extern int IxviRo_GetServerVariables(string aName, int aDefaultValue);
	[DllImport ("__Internal")]	
	private static extern System.IntPtr IxviRo_getStringLanguage(string aValue);
	[DllImport ("__Internal")]	
	private static extern System.IntPtr IxviRo_getStringProperty(string aProperty, string aDefault);
	/// <summary>
	/// Arguments are passed by position, so the order of the four counts and the flag must match
	/// the native signature. A C# bool is marshalled as a 4-byte BOOL by default, and the native
	/// side must read it that way.
	/// </summary>
	[DllImport ("__Internal")]	
	private static extern void IxviRo_Init(int aCountShowOnWin, int aCountShowOnDie, int aCountShowOnPlay, int aCountShowOnCustomEvent, bool aTestmode);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_initGameCenterServices();
	/// <summary>
	/// Native bool results are likewise read as 4-byte BOOL values, where any nonzero value becomes
	/// true.
	/// </summary>
	[DllImport ("__Internal")]	
	private static extern bool IxviRo_isAdRewardAvailable();
	[DllImport ("__Internal")]	
	private static extern bool IxviRo_IsAdsEnabled();
	[DllImport ("__Internal")]	
	private static extern bool IxviRo_IsBannerShowing();
	[DllImport ("__Internal")]	
	private static extern bool IxviRo_IsP1Available();
	[DllImport ("__Internal")]	
	private static extern bool IxviRo_IsP2Available();
	[DllImport ("__Internal")]	
	private static extern bool IxviRo_isRewardedAdAvailableToShow();
	[DllImport ("__Internal")]		
	private static extern bool IxviRo_IsServerRequestCompleted();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_OnCustomEvent();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_OnCustomPlace(string aPlace, string aParameter);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_OnExit();
	[DllImport ("__Internal")]	
	private static extern void Ixviro_OnInsideGame();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_onLoaded();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_OnLose(int level, int world);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_OnMoreGames();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_OnPurchaseItem(string aItemCode);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_onShare(string aSubject, string aMessage, string aUrl);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_OnWin(int level, int world);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_setAdReward(int aReward);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_SetAdsEnabled(bool aEnabled);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_setApplicationLanguage(string aLanguage);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_SetTestCommands(string aCommands);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_ShouldExit();
	[DllImport ("__Internal")]	
	private static extern bool IxviRo_shouldShowonrate();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_showAchievements();
	[DllImport ("__Internal")]	
	private static extern void IxviRo_showLeaderboards();
	/// <summary>
	/// Takes a GameObject name and a method name as plain strings; nothing on this side checks that
	/// they exist.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void IxviRo_ShowMsgWithCB(string aGameobject, string aCallbackMethod, string aTitle, string aMessage);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_showRewardedAd();
	/// <summary>
	/// double and long cross as 64-bit values, so the native parameters must be 64-bit too.
	/// </summary>
	[DllImport ("__Internal")]	
	private static extern void IxviRo_submitAchievement(string aIDAchievement, double aPercent);
	[DllImport ("__Internal")]	
	private static extern void IxviRo_submitLeaderboard(string aIDLeaderboar, long aScore);
	
	/// <summary>
	/// Arguments pass straight through in the same order.
	/// </summary>
	public static void IxviRoShowMsgWithCB(string aGameobject, string aCallbackMethod, string aTitle, string aMessage)
	{
        IxviRo_ShowMsgWithCB(aGameobject, aCallbackMethod, aTitle, aMessage);
	}

	// SERVER VARIABLES
	
	public static int IxviRoGetServerVariables(string aName, int aDefaultValue)
	{
        return IxviRo_GetServerVariables(aName, aDefaultValue);
	}

	/// <summary>
	/// Like the other wrappers, this only forwards the call; any checks or state belong to the
	/// native function.
	/// </summary>
	public static void IxviRoBeforeExit()
	{
        IxviRo_BeforeExit();
	}
	
	public static void IxviRoCacheInterstitial()
	{
        IxviRo_CacheInterstitial();
	}
	
	public static void IxviRoEnterCustomPlace(string aPlace)
	{
        IxviRo_EnterCustomPlace(aPlace);
	}
	
	public static void IxviRoEnterExitSettingsMenu()
	{
        IxviRo_EnterExitSettingsMenu();
	}
	
	public static void IxviRoEnterInGame()
	{
        IxviRo_EnterInGame();
	}
	
	public static void IxviRoEnterMainMenu()
	{
        IxviRo_EnterMainMenu();
	}
	
	public static void IxviRoEnterPause()
	{
        IxviRo_EnterPause();
	}

	public static void IxviRoEnterSelectLevelMenu()
	{
        IxviRo_EnterSelectLevelMenu();
	}

	public static void IxviRoEnterSelectWorldMenu()
	{
        IxviRo_EnterSelectWorldMenu();
	}
	
	public static void IxviRoEnterSettingsMenu()
	{
        IxviRo_EnterSettingsMenu();
	}
	
	public static void IxviRoEnterStoreMenu()
	{
        IxviRo_EnterStoreMenu();
	}
	
	public static void IxviRoExitCustomPlace(string aPlace)
	{
        IxviRo_ExitCustomPlace(aPlace);
	}
	
	public static void IxviRoExitInGame()
	{
        IxviRo_ExitInGame();
	}
	
	public static void IxviRoExitMainMenu()
	{
        IxviRo_ExitMainMenu();
	}
	
	public static void IxviRoExitPause()
	{
        IxviRo_ExitPause();
	}
	
	public static void IxviRoExitSelectLevelMenu()
	{
        IxviRo_ExitSelectLevelMenu();
	}
	
	public static void IxviRoExitSelectWorldMenu()
	{
        IxviRo_ExitSelectWorldMenu();
	}
	
	public static void IxviRoExitStoreMenu()
	{
        IxviRo_ExitStoreMenu();
	}
	
	public static int IxviRoGetAdReward()
	{
        return IxviRo_getAdReward();
	}
	
	/// <summary>
	/// PtrToStringAnsi copies the bytes up to the first null terminator into a new managed string,
	/// or returns null for a zero pointer; the result does not depend on the native buffer
	/// afterwards.
	/// </summary>
	public static string IxviRoGetApplicationLanguage()
	{
        return Marshal.PtrToStringAnsi(IxviRo_getApplicationLanguage());
	}
	
	public static int IxviRoGetIntProperty(string aProperty, int aDefault)
	{
        return IxviRo_getIntProperty(aProperty, aDefault);
	}
	
	/// <summary>
	/// Same conversion as IxviRoGetApplicationLanguage, applied to the pointer returned for aValue.
	/// </summary>
	public static string IxviRoGetStringLanguage(string aValue)
	{
        return Marshal.PtrToStringAnsi(IxviRo_getStringLanguage(aValue));
	}
	
	/// <summary>
	/// aDefault is passed to native code as well, and the returned pointer is converted the same
	/// way.
	/// </summary>
	public static string IxviRoGetStringProperty(string aProperty, string aDefault)
	{
        return Marshal.PtrToStringAnsi(IxviRo_getStringProperty(aProperty, aDefault));
	}
	
	/// <summary>
	/// Forwards the five values in the same positional order as the extern declaration.
	/// </summary>
	public static void IxviRoInit(int aCountShowOnWin, int aCountShowOnDie, int aCountShowOnPlay, int aCountShowOnCustomEvent, bool aTestmode)
	{
        IxviRo_Init(aCountShowOnWin, aCountShowOnDie, aCountShowOnPlay, aCountShowOnCustomEvent, aTestmode);
	}

	public static void IxviRoInitGameCenterServices()
	{
        IxviRo_initGameCenterServices();
	}
	
	public static bool IxviRoIsAdRewardAvailable()
	{
        return IxviRo_isAdRewardAvailable();
	}

	public static bool IxviRoIsAdsEnabled()
	{
        return IxviRo_IsAdsEnabled();
	}
	
	public static bool IxviRoIsBannerShowing()
	{
        return IxviRo_IsBannerShowing();
	}
	
	public static bool IxviRoIsP1Available()
	{
        return IxviRo_IsP1Available();
	}
	
	public static bool IxviRoIsP2Available()
	{
        return IxviRo_IsP2Available();
	}
	
	public static bool IxviRoIsRewardedAdAvailableToShow()
	{
        return IxviRo_isRewardedAdAvailableToShow();
	}
	
	public static bool IxviRoIsServerRequestCompleted()
	{
        return IxviRo_IsServerRequestCompleted();
	}
	
	public static void IxviRoOnCustomEvent()
	{
        IxviRo_OnCustomEvent();
	}
	
	public static void IxviRoOnCustomPlace(string aPlace, string aParameter)
	{
        IxviRo_OnCustomPlace(aPlace, aParameter);
	}
	
	public static void IxviRoOnExit()
	{
        IxviRo_OnExit();
	}
	
	/// <summary>
	/// The lower-case "r" matches the native entry point this forwards to.
	/// </summary>
	public static void IxviroOnInsideGame()
	{
        Ixviro_OnInsideGame();
	}
	
	public static void IxviRoOnLoaded()
	{
        IxviRo_onLoaded();
	}
	
	public static void IxviRoOnLose(int level, int world)
	{
        IxviRo_OnLose(level, world);
	}
	
	public static void IxviRoOnMoreGames()
	{
        IxviRo_OnMoreGames();
	}
	
	public static void IxviRoOnPurchaseItem(string aItemCode)
	{
        IxviRo_OnPurchaseItem(aItemCode);
	}
	
	/// <summary>
	/// The parameter names differ from the extern's but keep the same order, which is all the call
	/// depends on.
	/// </summary>
	public static void IxviRoOnShare(string subject, string message, string url)
	{
        IxviRo_onShare(subject, message, url);
	}
	
	public static void IxviRoOnWin(int level, int world)
	{
        IxviRo_OnWin(level, world);
	}
	
	public static void IxviRoSetAdReward(int aReward)
	{
        IxviRo_setAdReward(aReward);
	}

	public static void IxviRoSetAdsEnabled(bool aEnabled)
	{
        IxviRo_SetAdsEnabled(aEnabled);
	}
	
	public static void IxviRoSetApplicationLanguage(string aLanguage)
	{
        IxviRo_setApplicationLanguage(aLanguage);
	}
	
	public static void IxviRoSetTestCommands(string aCommands)
	{
        IxviRo_SetTestCommands(aCommands);
	}
	
	public static void IxviRoShouldExit()
	{
        IxviRo_ShouldExit();
	}
	
	public static bool IxviRoShouldShowonrate()
	{
        return IxviRo_shouldShowonrate();
	}
	
	public static void IxviRoShowAchievements()
	{
        IxviRo_showAchievements();
	}
	
	public static void IxviRoShowLeaderboards()
	{
        IxviRo_showLeaderboards();
	}
	
	public static void IxviRoShowRewardedAd()
	{
        IxviRo_showRewardedAd();
	}
	
	public static void IxviRoSubmitAchievement(string aIDAchievement, double aPercent)
	{
        IxviRo_submitAchievement(aIDAchievement, aPercent);
	}
	
	/// <summary>
	/// aScore keeps its full 64-bit range across the native call.
	/// </summary>
	public static void IxviRoSubmitLeaderboard(string aIDLeaderboard, long aScore)
	{
        IxviRo_submitLeaderboard(aIDLeaderboard, aScore);
	}
	
}
