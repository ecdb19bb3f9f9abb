/*
 * Five callbacks, one for each ad closing: exit, load, lose, rewarded, win.
 */
namespace AlbeTix.IxviRo
{
public interface IBXListener
{
	void onAdExitClosed();
	void onAdLoadClosed();
	void onAdLoseClosed();
	void onAdRewardedClosed();
	void onAdWinClosed();
}
}
