/*
 * Fills a "more games" list from MoreGames. InitUI sets the icon and the Title and Des labels for
 * each slot below MoreGames.count, wires its Install button and hides the remaining slots. Clicks
 * resolve an index from object names and hand it to MoreGames, and closing also goes through
 * MoreGames.
 */
using UnityEngine;

public class UISdkMoreGame : MonoBehaviour {
	public GameObject thisGame;
	public GameObject secondGame;
	public GameObject[] banners;
	public GameObject[] dots;
	public GameObject[] allIconObj;
	public UIGrid uigrid;
	public UIGrid iconGrid;
	float timer = 0;
	int _index = 0;
	// Use this for initialization
	void InitUI()
	{
	  int totalNum = MoreGames.count;
	  for(int i = 0;i < allIconObj.Length;i++)
	  {
		 // Slots beyond MoreGames.count are deactivated rather than left empty.
		 if(i < totalNum)
		 {
			GameObject tempObj = allIconObj[i];
			tempObj.GetComponentInChildren<UITexture>().mainTexture = MoreGames.Instance.GetNormalIconTexture(i);			
			// Each slot needs children named Title, Des and Install; FindChild returns null
			// otherwise.
			tempObj.transform.FindChild("Title").GetComponent<UILabel>().text = MoreGames.Instance.GetMoreGameTitle(i);
			tempObj.transform.FindChild("Des").GetComponent<UILabel>().text = MoreGames.Instance.GetMoreGameDes(i);
			UIButton button = tempObj.transform.FindChild("Install").GetComponent<UIButton>();
			UIEventListener.Get(button.gameObject).onClick = ClickIconURL;
		 }
		 else
		 {
			allIconObj[i].SetActive(false);
		 }
	  }
	}
	void Start () {
		InvokeRepeating("UpdateBanner", 2f, 2f);
		InvokeRepeating("CheckDot", 0f, 0.5f);
		InitUI();
	}
	// Update is called once per frame
	void Update () {
		
	}

	void ClickIconURL(GameObject _obj) {
		// The number after the parent's fourth character is used directly as the MoreGames index,
		// without the minus one used in UISdkInterstitial.
		int index = int.Parse(_obj.transform.parent.name.Substring(4));
		MoreGames.Instance.ClickUrl(index);
	}

	void UpdateBanner()
	{
	}


	void CheckDot()
	{
	}

	void ClickBannerURL(GameObject obj)
	{
		// Characters after the sixth are parsed and used directly as the index.
		string tempName = obj.name.Substring(6);
		int index = int.Parse(tempName);
		MoreGames.Instance.ClickSpecialUrl(index);
	}

	public void OnBtnCloseClick()
	{
		MoreGames.Instance.CloseMoreGames();
	}
}
