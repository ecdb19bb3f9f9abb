/*
 * Drives a popup that rotates through three promotional banners supplied by MoreGames. OnEnable
 * builds three random count strings and starts Init, which copies the big_sprite textures into
 * bigPic after 0.1 seconds and fills the labels. Start then advances the shared _index every 2
 * seconds, recenters the grid and refreshes the labels, while CheckDot highlights the matching dot
 * every half second. Clicks open MoreGames links by index, and close hides the popup.
 */
using UnityEngine;
using System.Collections;

public class UISdkInterstitial : MonoBehaviour {
				public GameObject thisGame;
				public GameObject[] sprites;
				public GameObject[] dots;
				public GameObject iconObj;
				public GameObject btnDownload;
				public GameObject btnClose;
				public GameObject lable_gameName;
				public GameObject lable_pinglunNum;
				public bool isQuit = false;
				float timer = 0;
				public GameObject[] bigPic;
				public string[] bigURL;
				public UIGrid uigrid;
				int _index = 0;
				string[] pinglunNum = new string[3];
				// Use this for initialization
				void Start()
				{
					// The first advance comes after 2 seconds; the dots refresh every 0.5 seconds,
					// so they lag the banner by at most half a second.
					InvokeRepeating("UpdateCurBanner", 2f, 2f);
					InvokeRepeating("CheckDot", 0f, 0.5f);
					for (int i = 0; i < sprites.Length; i++)
					{
						UIEventListener.Get(sprites[i]).onClick = OpenBigURL;
					}


					if (btnDownload != null && btnClose != null)
					{
						UIEventListener.Get(btnDownload).onClick = OpenCurBannerUrl;
						UIEventListener.Get(btnClose).onClick = OnBtnCloseClick;
					}
				}

				// Update is called once per frame
				void Update()
				{
				}

				private void UpdateCurBanner()
				{
					uigrid.Reposition();
					_index = _index + 1;
					// Wraps 0→1→2→0, so sprites needs at least three entries, matching the three
					// pinglunNum strings.
					if (_index > 2)
					{
						_index = 0;
					}
					uigrid.GetComponent<UICenterOnChild>().CenterOn(sprites[_index].transform);

					InitNum();
				}


				void OnEnable()
				{
					// New counts are drawn each time the popup is enabled.
					for (int i = 0; i < 3; i++)
					{
						pinglunNum[i] = GetPinglunNum();
					}
					StartCoroutine(Init());
				}

				IEnumerator Init()
				{			
					yield return new WaitForSeconds(0.1f);
					Debug.Log("interstitial pop...");
					for (int i = 0; i < bigPic.Length; i++)
					{
						// bigPic[i] takes big_sprite[i], so big_sprite needs at least
						// bigPic.Length textures.
						bigPic[i].GetComponent<UITexture>().mainTexture = MoreGames.Instance.big_sprite[i];
					}
					InitNum();
				}

				void InitNum()
				{
					if (iconObj != null)
					{
						iconObj.GetComponent<UITexture>().mainTexture = MoreGames.Instance.GetBannerIconTexture(_index);
					}

					if (lable_gameName != null)
					{
						lable_gameName.GetComponent<UILabel>().text = MoreGames.Instance.GetBannerTitle(_index);
					}

					if (lable_pinglunNum != null)
					{
						lable_pinglunNum.GetComponent<UILabel>().text = pinglunNum[_index];
					}
				}

				private string GetPinglunNum()
				{
					// 3456 gives "(3,456)" and 3005 gives "(3,005)".
					int count = Random.Range(1000, 5000);
					int head = count / 1000;
					int end = count % 1000;
					string pingluntext = "(" + head + "," + end.ToString("000") + ")";
					return pingluntext;
				}
				void CheckDot()
				{
					int index = _index;
					for (int i = 0; i < dots.Length; i++)
					{
						if (i == index)
						{
							dots[i].GetComponent<UISprite>().color = Color.white;
						}
						else
						{
							dots[i].GetComponent<UISprite>().color = Color.gray;
						}
					}
				}

				void OpenBigURL(GameObject obj)
				{
					// Characters after the sixth must form a 1-based number; a suffix of "2" gives
					// index 1.
					string tempName = obj.name.Substring(6);
					int index = int.Parse(tempName) - 1;
					MoreGames.Instance.ClickSpecialUrl(index);
					Debug.Log(obj.name + "111111");
				}
				void OpenCurBannerUrl(GameObject _obj) {
					MoreGames.Instance.ClickSpecialUrl(_index);
				}


				public void QuitGame_BtnNo()
				{
					this.gameObject.SetActive(false);
				}

				public void QuitGame_BtnYes()
				{
					Application.Quit();
				}
				public void QuitGame_BtnMoreGame()
				{
					MoreGames.Instance.OpenMoreGamesFromQuit();
				}

				public void OnBtnCloseClick(GameObject _obj)
				{
					this.gameObject.SetActive(false);
				}

				public void OnDownloadClick()
				{

				}
}
