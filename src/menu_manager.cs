using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
#if UNITY_ADS
using UnityEngine.Advertisements;
#endif

public class menu_manager : MonoBehaviour
{

    public GameObject Main_Menu, settings_panel, privacy_panel, rating_panel , more_g;
    public Text cash, stars;
    public Sprite[] controller;
    public Sprite[] smof;
    public Button steer, arrow, gyro, sound, music;


    public static int bus_index;

    /*----------------------Bus_Selection--------------------------*/
    public Sprite[] st_btn , tuning; 
    public Image tune; 
    public Text name, price; 
    public Text msg;
    public Button lft, rgt, buy_btn, status_btn, ply_btn, buy_now_btn;

    public GameObject Exit_Menu, Bus_Menu, buy_panel, money_panel;

    /*-------------------------------------------------------------Level Selection*/
    public GameObject Level_Menu;
    /*----Loading---*/
    public GameObject Loading_Menu;

    /*---Sounds---*/
    public AudioSource bg_music, btn_click;

    // Use this for initialization
    void Start()
    {
        AdsManager.defaultManager.ShowBanner();
        Initalization();
        Time.timeScale = 1f;
        if(PlayerPrefs.GetString("from_menu") == "true")
		 {
			 all_false();
		 Level_Menu.SetActive(true);
            PlayerPrefs.SetString("from_menu","false");
		 }
AdsManager.defaultManager.ShowBanner();
    }

    // Update is called once per frame
    void Update()
    {
    }



    public void more_Games()
    {
        more_g.SetActive(true);
    }
    public void show_games()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }


    public void Privacy_policy()
    {
        privacy_panel.SetActive(true);
        btn_click.Play();
    }
	
	public void rating()
    {
        rating_panel.SetActive(true);
        btn_click.Play();
    }

    public void settings()
    {
        settings_panel.SetActive(true);
        btn_click.Play();
    }

    public void settings_close()
    {
        settings_panel.SetActive(false);
        privacy_panel.SetActive(false);
		rating_panel.SetActive(false);
        more_g.SetActive(false);
        btn_click.Play();
    }







    /*
     * Main Menu Buttons*/

    //Quit Button
    public void Quit()
    {
        all_false();
        Exit_Menu.SetActive(true);
        btn_click.Play();
        AdsManager.defaultManager.Game_Exit_Ad();
		AdsManager.defaultManager.HideBanner();
    }
    public void quit_yes()
    {
        PlayerPrefs.Save();
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
    public void quit_no()
    {
        all_false();
        Main_Menu.SetActive(true);
        btn_click.Play();
AdsManager.defaultManager.ShowBanner();
    }


    //Bus Button
    public void bus_selection()
    {
        all_false();
        Bus_Menu.SetActive(true);
        btn_click.Play();
    }
    public void bus_buy()
    {
        buy_panel.SetActive(true);
        btn_click.Play();
    }
    public void money_close() {
        money_panel.SetActive(false);
        btn_click.Play();
    }
    public void buy_close()
    {
        buy_panel.SetActive(false);
        buy_now_btn.interactable = true;
        msg.text = string.Empty;
        btn_click.Play();
    }
    public void back2Main()
    {
        all_false();
        Main_Menu.SetActive(true);
        btn_click.Play();
    }
    public void back2bus()
    {
        all_false();
        Bus_Menu.SetActive(true);
        btn_click.Play();
    }
    public void right()
    {
        PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") + 1);
        bus_index = PlayerPrefs.GetInt("bus_selected");
        btn_click.Play();
        if (bus_index <= 5)
        {
            if (PlayerPrefs.GetInt("bus_selected") == 5)
            {
                lft.interactable = true;
                rgt.interactable = false;
            }
            else
            {
                lft.interactable = true;
                rgt.interactable = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") - 1);
            lft.interactable = true;
            rgt.interactable = false;
        }
        display(PlayerPrefs.GetInt("bus_selected"));
    }
    public void left()
    {
        PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") - 1);
        bus_index = PlayerPrefs.GetInt("bus_selected");
        btn_click.Play();
        if (bus_index >= 1)
        {
            if (PlayerPrefs.GetInt("bus_selected") == 1)
            {
                lft.interactable = false;
                rgt.interactable = true;
            }
            else
            {
                lft.interactable = true;
                rgt.interactable = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("bus_selected", PlayerPrefs.GetInt("bus_selected") + 1);
            lft.interactable = false;
            rgt.interactable = true;
        }
        display(PlayerPrefs.GetInt("bus_selected"));
    }
    //Level Button
    public void level_selection()
    {
        all_false();
        Level_Menu.SetActive(true);
        btn_click.Play();
    }


    //INITIALIZATION

    public void Initalization()
    {
        if (PlayerPrefs.GetString("onces") != "false")
        {
            /*---sounds---*/
            PlayerPrefs.SetString("sound", "on");

            /*---music---*/
            PlayerPrefs.SetString("music", "on");

            /*---money---*/
            PlayerPrefs.SetInt("cash", 500);
            /*---Stars---*/
            PlayerPrefs.SetInt("stars", 0);

            /*---Bus_No---*/
            PlayerPrefs.SetInt("bus_selected", 1);
            PlayerPrefs.SetInt("Bus_in_use", 1);

            /*---Level_N.o---*/
            PlayerPrefs.SetInt("level_selected", 1);

            /*---Controls---*/
            PlayerPrefs.SetString("controls", "arrows");
            PlayerPrefs.SetInt("control", 1);

            /*---Bus_lock_unlock---*/
            PlayerPrefs.SetString("bus_1", "unlocked");
            PlayerPrefs.SetString("bus_2", "locked");
            PlayerPrefs.SetString("bus_3", "locked");
            PlayerPrefs.SetString("bus_4", "locked");
            PlayerPrefs.SetString("bus_5", "locked");

            /*---IMPORTANT---*/            
            PlayerPrefs.SetString("ad", string.Empty);
            PlayerPrefs.SetString("banner", string.Empty);
            PlayerPrefs.SetString("from_menu", "false");

            /*---Menu_text--*/
            cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
            stars.text = PlayerPrefs.GetInt("stars").ToString() + "/60";
            PlayerPrefs.SetString("onces", "false");
        }

        myData();
        myControls();
        mySound();
        myMusic();
    }

    private void myData()
    {
        all_false();
        Main_Menu.SetActive(true);
        cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
        PlayerPrefs.SetInt("stars", count_stars());
        stars.text = PlayerPrefs.GetInt("stars").ToString() + "/60";
        bus_index = PlayerPrefs.GetInt("bus_selected");

        if (PlayerPrefs.GetInt("bus_selected") == 1)
        {
            lft.interactable = false;
            rgt.interactable = true;
        }
        else
        {
            lft.interactable = true;
        }
        if (PlayerPrefs.GetInt("bus_selected") == 5)
        {
            lft.interactable = true;
            rgt.interactable = false;
        }
        else
        {
            rgt.interactable = true;
        }
        display(PlayerPrefs.GetInt("bus_selected"));
    }
    public void set_controls(string cont)
    {
        PlayerPrefs.SetString("controls", cont);
        if (PlayerPrefs.GetString("controls") == "steering")
        {
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[3];
            steer.image.sprite = controller[4];
            PlayerPrefs.SetInt("control", 2);
        }
        else if (PlayerPrefs.GetString("controls") == "arrows")
        {
            steer.image.sprite = controller[1];
            gyro.image.sprite = controller[3];
            arrow.image.sprite = controller[5];
            PlayerPrefs.SetInt("control", 1);
        }
        else if (PlayerPrefs.GetString("controls") == "tilt")
        {
            steer.image.sprite = controller[1];
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[6];
            PlayerPrefs.SetInt("control", 3);
        }
    }
    private void myControls()
    {
        if (PlayerPrefs.GetString("controls") == "steering")
        {
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[3];
            steer.image.sprite = controller[4];
            PlayerPrefs.SetInt("control", 2);
            btn_click.Play();
        }
        else if (PlayerPrefs.GetString("controls") == "arrows")
        {
            steer.image.sprite = controller[1];
            gyro.image.sprite = controller[3];
            arrow.image.sprite = controller[5];
            PlayerPrefs.SetInt("control", 1);
            btn_click.Play();
        }
        else if (PlayerPrefs.GetString("controls") == "tilt")
        {
            steer.image.sprite = controller[1];
            arrow.image.sprite = controller[2];
            gyro.image.sprite = controller[6];
            PlayerPrefs.SetInt("control", 3);
            btn_click.Play();
        }
    }


    /*---------------------------------------Sounds-------------*/

    public void set_sound()
    {
        if (PlayerPrefs.GetString("sound") == "on")
        {
            PlayerPrefs.SetString("sound", "off");
            sound.image.sprite = smof[0];
            AudioListener.volume = 0f;
        }
        else if (PlayerPrefs.GetString("sound") == "off")
        {
            PlayerPrefs.SetString("sound", "on");
            sound.image.sprite = smof[1];
            AudioListener.volume = 1f;
        }
    }

    private void mySound()
    {
        if (PlayerPrefs.GetString("sound") == "on")
        {
            sound.image.sprite = smof[1];
            AudioListener.volume = 1f;
        }
        else if (PlayerPrefs.GetString("sound") == "off")
        {
            sound.image.sprite = smof[0];
            AudioListener.volume = 0f;
        }
    }

    /*---------------------------------------Music-------------*/

    public void set_music()
    {
        if (PlayerPrefs.GetString("music") == "on")
        {
            PlayerPrefs.SetString("music", "off");
            music.image.sprite = smof[0];
            bg_music.Stop();
        }
        else if (PlayerPrefs.GetString("music") == "off")
        {
            PlayerPrefs.SetString("music", "on");
            music.image.sprite = smof[1];
            bg_music.Play();
        }
    }
    public void myMusic()
    {
        if (PlayerPrefs.GetString("music") == "on")
        {
            music.image.sprite = smof[1];
            bg_music.Play();
        }
        else if (PlayerPrefs.GetString("music") == "off")
        {
            music.image.sprite = smof[0];
            bg_music.Stop();
        }
    }


    public void play_level(int lvl)
    {
        all_false();
        PlayerPrefs.SetInt("level", lvl);
        Loading_Menu.SetActive(true);
		AdsManager.defaultManager.HideBanner();
        AdsManager.defaultManager.Level_Loading_Ad();
        SceneManager.LoadScene(2);
    }

    private void all_false()
    {
        Main_Menu.SetActive(false);
        Bus_Menu.SetActive(false);
        Level_Menu.SetActive(false);
        Loading_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
    }

    public void display(int i)
    {

        tune.sprite = tuning[i];
        if (i == 1)
        {
            name.text = "Blue_Whale";
            price.text = "Free";
            if (PlayerPrefs.GetString("bus_1") == "locked")
            {
                buy_btn.interactable = true;
                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i)
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }
        }


        if (i == 2)
        {
            name.text = "Derwent";
            price.text = "$ 5500";
            if (PlayerPrefs.GetString("bus_2") == "locked")
            {
                buy_btn.interactable = true;
                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i)
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }

        }

        if (i == 3)
        {
            name.text = "Chorus";
            price.text = "$ 12500";
            if (PlayerPrefs.GetString("bus_3") == "locked")
            {
                buy_btn.interactable = true;
                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i)
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }

        }
        if (i == 4)
        {
            name.text = "Lion's";
            price.text = "$ 20000";
            if (PlayerPrefs.GetString("bus_4") == "locked")
            {
                buy_btn.interactable = true;
                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i)
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }

        }
        if (i == 5)
        {
            name.text = "Nimbus";
            price.text = "$ 25000";
            if (PlayerPrefs.GetString("bus_5") == "locked")
            {
                buy_btn.interactable = true;
                status_btn.gameObject.SetActive(false);
                ply_btn.interactable = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Bus_in_use") == i)
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[1];
                    ply_btn.interactable = true;
                }
                else
                {
                    buy_btn.interactable = false;
                    status_btn.gameObject.SetActive(true);
                    status_btn.image.sprite = st_btn[0];
                    ply_btn.interactable = false;
                }
            }

        }
    }
    public void buy_now()
    {
        int bus = PlayerPrefs.GetInt("bus_selected");
        int lvl = PlayerPrefs.GetInt("level_selected");
        int money = PlayerPrefs.GetInt("cash");
        btn_click.Play();
        if (bus == 2)
        {
            if (lvl < 4)
            {
                msg.text = "Reach Level 4 First !";
                buy_now_btn.interactable = false;
            }
            else if (money < 5500)
            {
                msg.text = "Not Enough Money to Buy !";
                buy_now_btn.interactable = false;
            }
            else
            {
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 5500);
                cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                msg.text = "Jeep Purchased !";
                PlayerPrefs.SetString("bus_2", "unlocked");
                buy_now_btn.interactable = false;
                display(bus);
            }
        }
        if (bus == 3)
        {
            if (lvl < 8)
            {
                msg.text = "Reach Level 8 First !";
                buy_now_btn.interactable = false;
            }
            else if (money < 12500)
            {
                msg.text = "Not Enough Money to Buy !";
                buy_now_btn.interactable = false;
            }
            else
            {
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 12500);
                cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                msg.text = "Jeep Purchased !";
                PlayerPrefs.SetString("bus_3", "unlocked");
                buy_now_btn.interactable = false;
                display(bus);
            }
        }
        if (bus == 4)
        {
            if (lvl < 12)
            {
                msg.text = "Reach Level 12 First !";
                buy_now_btn.interactable = false;
            }
            else if (money < 20000)
            {
                msg.text = "Not Enough Money to Buy !";
                buy_now_btn.interactable = false;
            }
            else
            {
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 20000);
                cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                msg.text = "Jeep Purchased !";
                PlayerPrefs.SetString("bus_4", "unlocked");
                buy_now_btn.interactable = false;
                display(bus);
            }
        }
        if (bus == 5)
        {
            if (lvl < 16)
            {
                msg.text = "Reach Level 16 First !";
                buy_now_btn.interactable = false;
            }
            else if (money < 25000)
            {
                msg.text = "Not Enough Money to Buy !";
                buy_now_btn.interactable = false;
            }
            else
            {
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 25000);
                cash.text = "$" + PlayerPrefs.GetInt("cash").ToString();
                msg.text = "Jeep Purchased !";
                PlayerPrefs.SetString("bus_5", "unlocked");
                buy_now_btn.interactable = false;
                display(bus);
            }
        }
    }
    public void select_bus()
    {

        btn_click.Play();
        if (status_btn.image.sprite == st_btn[0])
        {
            int sel = PlayerPrefs.GetInt("bus_selected");
            PlayerPrefs.SetInt("Bus_in_use", sel);
            display(sel);
        }
    }
    private int count_stars()
    {
        int count = 0;
        count += PlayerPrefs.GetInt("ls_1");
        count += PlayerPrefs.GetInt("ls_2");
        count += PlayerPrefs.GetInt("ls_3");
        count += PlayerPrefs.GetInt("ls_4");
        count += PlayerPrefs.GetInt("ls_5");
        count += PlayerPrefs.GetInt("ls_6");
        count += PlayerPrefs.GetInt("ls_7");
        count += PlayerPrefs.GetInt("ls_8");
        count += PlayerPrefs.GetInt("ls_9");
        count += PlayerPrefs.GetInt("ls_10");
        count += PlayerPrefs.GetInt("ls_11");
        count += PlayerPrefs.GetInt("ls_12");
        count += PlayerPrefs.GetInt("ls_13");
        count += PlayerPrefs.GetInt("ls_14");
        count += PlayerPrefs.GetInt("ls_15");
        count += PlayerPrefs.GetInt("ls_16");
        count += PlayerPrefs.GetInt("ls_17");
        count += PlayerPrefs.GetInt("ls_18");
        count += PlayerPrefs.GetInt("ls_19");
        count += PlayerPrefs.GetInt("ls_20");
        return count;
    }

    private IEnumerator ShareAndroidText()
    {
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
        intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "99% Impossible Tracks Jeep Stunts");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.example.jeepstunts.game");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call ("startActivity", jChooser);
    }

    public void ShareGame()
    {
        StartCoroutine( ShareAndroidText());

    }

}
