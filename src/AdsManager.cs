using UnityEngine.Advertisements;

/// <summary>
/// The one ads manager that every scene reaches: made on first use and kept across scene loads.
/// Each *_Ad method shows an interstitial; the banner is shown and hidden on its own.
/// </summary>
public class AdsManager
{
    static AdsManager instance;

    public static AdsManager defaultManager
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsManager();
            }
            return instance;
        }
    }

    public void ShowBanner()
    {
        Advertisement.Banner.Show("banner");
    }

    public void HideBanner()
    {
        Advertisement.Banner.Hide();
    }

    public void Start_Loading_Ad()
    {
        Advertisement.Show("Start_Loading_Ad");
    }

    public void Level_Loading_Ad()
    {
        Advertisement.Show("Level_Loading_Ad");
    }

    public void Game_Win_Ad()
    {
        Advertisement.Show("Game_Win_Ad");
    }

    public void Game_Loose_Ad()
    {
        Advertisement.Show("Game_Loose_Ad");
    }

    public void Game_Pause_Ad()
    {
        Advertisement.Show("Game_Pause_Ad");
    }

    public void Game_Exit_Ad()
    {
        Advertisement.Show("Game_Exit_Ad");
    }
}
