// Stand-in for the ad SDK's MoreGames (see README): the promoted games, held in its own fields (list games
// and banner games), and the more-games screen it opens and closes.
using UnityEngine;

public class MoreGames : MonoBehaviour
{
    private static MoreGames s_instance;

    public string[] m_titles = new string[0];
    public string[] m_descriptions = new string[0];
    public string[] m_urls = new string[0];
    public Texture2D[] m_icons = new Texture2D[0];
    public string[] m_bannerTitles = new string[0];
    public string[] m_bannerUrls = new string[0];
    public Texture2D[] m_bannerIcons = new Texture2D[0];
    public Texture2D[] big_sprite = new Texture2D[0];
    public GameObject m_screen;

    public static MoreGames Instance
    {
        get { return s_instance; }
    }

    public static int count
    {
        get { return s_instance != null ? s_instance.m_urls.Length : 0; }
    }

    private void Awake()
    {
        s_instance = this;
    }

    public Texture2D GetBannerIconTexture(int index)
    {
        return m_bannerIcons[index];
    }

    public string GetBannerTitle(int index)
    {
        return m_bannerTitles[index];
    }

    public Texture2D GetNormalIconTexture(int index)
    {
        return m_icons[index];
    }

    public string GetMoreGameTitle(int index)
    {
        return m_titles[index];
    }

    public string GetMoreGameDes(int index)
    {
        return m_descriptions[index];
    }

    public void ClickUrl(int index)
    {
        Application.OpenURL(m_urls[index]);
    }

    public void ClickSpecialUrl(int index)
    {
        Application.OpenURL(m_bannerUrls[index]);
    }

    public void OpenMoreGamesFromQuit()
    {
        m_screen.SetActive(true);
    }

    public void CloseMoreGames()
    {
        m_screen.SetActive(false);
    }
}
