/*
 * Handles losing and pausing a level and the result-panel buttons. A Driver entering this trigger,
 * or the static stucker.stuck_detector flag, shows the mission-failed panel and mutes audio;
 * f_delay then hides the banner, may request a lose ad and nearly freezes time. Pausing works the
 * same way through p_delay. The restart, menu and next buttons set the shared static is_clicked,
 * which suppresses those ads and lets Complete_Dectector restore normal time, then load a scene by
 * build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class Fall_Detector : MonoBehaviour

{
    public GameObject mission_failed;
    public GameObject mission_paused;
    /// <summary>
    /// Static so that Complete_Dectector can read it; Start clears it on each scene load.
    /// </summary>
    public static bool is_clicked;



    // Start is called before the first frame update
    void Start()
    {
        
        mission_failed.SetActive(false);
        mission_paused.SetActive(false);
        AudioListener.volume = 1.0f;
        Time.timeScale=1;
        is_clicked = false;
        // The key "abc" is a one-shot latch for the stuck path: 0 allows the failure once, and
        // Update then sets it to 1.
        PlayerPrefs.SetInt("abc", 0);
        stucker.stuck_detector = false;

    }

    // Update is called once per frame
    void Update()
    {
        if(stucker.stuck_detector && PlayerPrefs.GetInt("abc") == 0)
        {
            AudioListener.volume = 0;
            mission_failed.SetActive(true);
            // Clearing the flag as well as setting the latch keeps the next frame from failing
            // again.
            stucker.stuck_detector = false;
            PlayerPrefs.SetInt("abc", 1);
            StartCoroutine(f_delay());
        }
        
    }
    void OnTriggerEnter(Collider obj)
    {
        
        // Like the stuck path, only the first entry starts the delayed ad, even with several
        // tagged colliders.
        if(obj.gameObject.tag == "Driver" && !mission_failed.activeInHierarchy)
        {
            AudioListener.volume = 0;
            mission_failed.SetActive(true);
            StartCoroutine(f_delay());
        } 
    }

    public void restart()
    {
        is_clicked = true;
        PlayerPrefs.SetString("add", "des");
        // Time scale survives scene loads, so it is set back to 1 before the load.
        Time.timeScale = 1;
        SceneManager.LoadScene(2);
        AdsManager.defaultManager.ShowBanner();

    }
    
    public void menu()
    {
        is_clicked = true;
        PlayerPrefs.SetString("add", "des");
        Time.timeScale = 1;
        AdsManager.defaultManager.ShowBanner();   // for home
        SceneManager.LoadScene(1);

    }
    public void paused()
    {
        mission_paused.SetActive(true);
        StartCoroutine(p_delay());

    }
    public void resume()
    {
        is_clicked = false;
        PlayerPrefs.SetString("add", "des");
        Time.timeScale = 1;
        mission_paused.SetActive(false);
        AudioListener.volume = 1;
        AdsManager.defaultManager.ShowBanner();
    }

    public void next()
    {
        is_clicked = true;
        PlayerPrefs.SetString("add", "des");

        Time.timeScale = 1f;
        PlayerPrefs.SetString("from_menu", "true");
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
        AdsManager.defaultManager.ShowBanner();
    }
    IEnumerator p_delay()
    {
        yield return new WaitForSeconds(0.1f);
        // Resume during the wait closed the panel: the game goes on.
        if (!mission_paused.activeInHierarchy) yield break;
        AudioListener.volume = 0;
        AdsManager.defaultManager.HideBanner();
        if (mission_paused.activeInHierarchy && !is_clicked)
        {
            AdsManager.defaultManager.Game_Pause_Ad();
        }
        Time.timeScale = 1e-06f;
    }
    IEnumerator f_delay()
    {
        yield return new WaitForSeconds(0.1f);
        AdsManager.defaultManager.HideBanner();
        if (mission_failed.activeInHierarchy && !is_clicked)
        {
            AdsManager.defaultManager.Game_Loose_Ad();
        }
        // The 1e-06 scale keeps time nearly stopped until resume or a scene button sets it back to
        // 1.
        Time.timeScale = 1e-06f;
    }
    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:

                break;
        }
    }
}
