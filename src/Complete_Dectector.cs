/*
 * Ends a level when a collider tagged "Driver" enters this trigger. It shows the celebration
 * effect, then after a tenth of a second the mission-passed panel, scores the run from
 * Intializer.timer into PlayerPrefs and lights one to three star objects. The trigger, the waiting
 * coroutine, calculate_data and the delay coroutine run in that order, and is_completed lets the
 * sequence start only once per scene load. A second later it may request a win ad, then nearly
 * freezes time and mutes audio. The static index_s carries the star count from calculate_data to
 * the star loop, and Fall_Detector.is_clicked, set by that class's navigation buttons, lifts the
 * freeze.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Complete_Dectector : MonoBehaviour
{
    /// <summary>
    /// Panel shown 0.1 s after the finish; delay() checks that it is still active before requesting
    /// the win ad.
    /// </summary>
    public GameObject mission_passed;
    /// <summary>
    /// One-shot latch that is false from Start until the first Driver entry, so later entries
    /// neither restart the coroutines nor pay out cash again.
    /// </summary>
    bool is_completed;
    /// <summary>
    /// Effect object enabled at the moment of the finish, before the panel appears.
    /// </summary>
    public GameObject celebrations;
    /// <summary>
    /// Star objects for the result panel; Start and the star loop index it from 0 to 2, so it needs
    /// at least three elements.
    /// </summary>
    public GameObject[] stars;
    /// <summary>
    /// Star count of the latest result, 0 to 3. It is static, so every instance shares it; it stays
    /// 0 when the level number has no scoring branch, and then no stars light.
    /// </summary>
    public static int index_s;
    // Start is called before the first frame update
    void Start()
    {
        // Start hides the whole result UI so that only a finish can reveal it.
        mission_passed.SetActive(false);
        is_completed = false;
        celebrations.SetActive(false);
        // A static field keeps its value across scene loads, so without this reset a reload would
        // start with the previous result's star count.
        index_s = 0;
        stars[0].SetActive(false);
        stars[1].SetActive(false);
        stars[2].SetActive(false);
    }

    // Update is called once per frame
    public void Update()
    {
        // Fall_Detector's restart, menu and next buttons set is_clicked, and its resume and Start
        // clear it. While it is set, each frame restores normal time, undoing the near-zero scale
        // that delay() applies.
        if (Fall_Detector.is_clicked)
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Any collider tagged "Driver" counts as finishing; only the first entry runs the reward.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {
        // Setting is_completed before the coroutine starts keeps a second Driver collider that
        // enters during the 0.1 s wait from starting another payout.
        if (obj.gameObject.tag == "Driver" && !is_completed)
        {
            is_completed = true;
            celebrations.SetActive(true);
            StartCoroutine(waiting());

        }
        
    }

    /// <summary>
    /// Waits 0.1 s of scaled time, shows the result panel and hides the banner ad, then scores the
    /// run. The PlayerPrefs key "level" picks the scoring branch; a missing key reads as 0, matches
    /// no branch and leaves every star hidden.
    /// </summary>
    IEnumerator waiting()
    {
        yield return new WaitForSeconds(0.1f);
        mission_passed.SetActive(true);
        AdsManager.defaultManager.HideBanner();

        if (is_completed)
        {
            calculate_data(PlayerPrefs.GetInt("level"));
            // Lights the first index_s stars: with index_s 2, stars[0] and stars[1] turn on and
            // stars[2] stays off.
            for (var i = 0; i < index_s; i++)
            {
                stars[i].SetActive(true);
            }
            // Starts only after the result has been saved, so the freeze in delay() lands after
            // the stars are set.
            StartCoroutine(delay());
        }

        
    }
    /// <summary>
    /// Waits one second, then requests the win ad only if the passed panel is still showing and no
    /// navigation button has set is_clicked. Time is then scaled to 1e-06 and audio is muted; the
    /// volume stays 0 until Fall_Detector's Start or resume sets it back to 1.
    /// </summary>
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1f);
        if (mission_passed.activeInHierarchy && !Fall_Detector.is_clicked)
        {
            AdsManager.defaultManager.Game_Win_Ad();
        }
        Time.timeScale = 1e-06f;
        AudioListener.volume = 0;

    }


    /// <summary>
    /// Scores level i from Intializer.timer. Up to 100 gives 3 stars and 1500 cash, above 100 and
    /// below 200 gives 2 stars and 1000, and 200 or more gives 1 star and 500. The bands meet
    /// without gaps, so exactly one applies. The star count overwrites key ls_i even if an earlier
    /// run scored higher, and the cash is added to the stored total on every finish. level_selected
    /// advances only when it equals i. Levels other than 1 to 20 change nothing.
    /// </summary>
    void calculate_data(int i)
    {
        // Example: a timer of 150 fails the first test, passes the second and fails the third, so
        // ls_1 becomes 2, cash grows by 1000 and index_s becomes 2.
        if (i == 1)
        {
            // A timer of exactly 100 still earns the top result.
            if(Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_1", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_1", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            // A timer of exactly 200 falls here and not in the middle band, because that band's
            // upper test is strict.
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_1", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            // GetInt returns 0 for a missing key, so on a fresh save l is 0 and does not match
            // level 1, and level_selected stays unset.
            int l = PlayerPrefs.GetInt("level_selected");
            // Replaying an earlier level leaves progress alone: with level_selected 5 and i 1
            // nothing changes.
            if(l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            // Read back from the key just written, so index_s always equals the stored star count.
            index_s = PlayerPrefs.GetInt("ls_1");
            // Save writes the star count, cash and progress to storage now instead of at
            // application quit.
            PlayerPrefs.Save();
        }
        // Level 2 follows the level 1 rules under key ls_2; for example, a timer of 90 stores 3
        // and adds 1500.
        if (i == 2)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_2", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_2", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_2", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            // Finishing level 2 while level_selected is 2 moves it to 3.
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_2");
            PlayerPrefs.Save();
        }
        // Level 3 under ls_3; a timer of 250 gives 1 star and adds 500.
        if (i == 3)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_3", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_3", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_3", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_3");
            PlayerPrefs.Save();
        }
        // Level 4 under ls_4; each finish adds cash again, so two runs with a timer of 80 add 3000
        // in total.
        if (i == 4)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_4", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_4", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_4", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_4");
            PlayerPrefs.Save();
        }
        // Level 5 under ls_5; a run with a timer of 199 stores 2 even if 3 was stored before.
        if (i == 5)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_5", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_5", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_5", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_5");
            PlayerPrefs.Save();
        }
        // Level 6 under ls_6, with the same bands and payouts.
        if (i == 6)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_6", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_6", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_6", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_6");
            PlayerPrefs.Save();
        }
        // Level 7 under ls_7; with level_selected at 7, a finish moves it to 8.
        if (i == 7)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_7", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_7", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_7", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_7");
            PlayerPrefs.Save();
        }
        // Level 8 under ls_8, with the same bands.
        if (i == 8)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_8", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_8", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_8", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_8");
            PlayerPrefs.Save();
        }
        // Level 9 under ls_9; a timer of 101 lands in the middle band, giving 2 stars and 1000
        // cash.
        if (i == 9)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_9", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_9", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_9", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_9");
            PlayerPrefs.Save();
        }
        // Level 10 under ls_10, with the same bands.
        if (i == 10)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_10", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_10", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_10", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_10");
            PlayerPrefs.Save();
        }
        // Level 11 under ls_11.
        if (i == 11)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_11", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_11", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_11", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_11");
            PlayerPrefs.Save();
        }
        // Level 12 under ls_12.
        if (i == 12)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_12", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_12", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_12", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_12");
            PlayerPrefs.Save();
        }
        // Level 13 under ls_13.
        if (i == 13)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_13", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_13", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_13", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_13");
            PlayerPrefs.Save();
        }
        // Level 14 under ls_14.
        if (i == 14)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_14", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_14", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_14", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_14");
            PlayerPrefs.Save();
        }
        // Level 15 under ls_15.
        if (i == 15)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_15", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_15", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_15", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_15");
            PlayerPrefs.Save();
        }
        // Level 16 under ls_16.
        if (i == 16)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_16", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_16", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_16", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_16");
            PlayerPrefs.Save();
        }
        // Level 17 under ls_17.
        if (i == 17)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_17", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_17", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_17", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_17");
            PlayerPrefs.Save();
        }
        // Level 18 under ls_18.
        if (i == 18)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_18", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_18", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_18", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_18");
            PlayerPrefs.Save();
        }
        // Level 19 under ls_19.
        if (i == 19)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_19", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_19", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_19", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_19");
            PlayerPrefs.Save();
        }
        // Level 20 is the last level this method scores; finishing it while level_selected is 20
        // writes 21, a value none of these branches scores.
        if (i == 20)
        {
            if (Intializer.timer <= 100)
            {
                PlayerPrefs.SetInt("ls_20", 3);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1500);

            }
            if (Intializer.timer > 100 && Intializer.timer < 200)
            {
                PlayerPrefs.SetInt("ls_20", 2);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);

            }
            if (Intializer.timer >= 200)
            {
                PlayerPrefs.SetInt("ls_20", 1);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 500);

            }
            int l = PlayerPrefs.GetInt("level_selected");
            if (l == i)
            {
                PlayerPrefs.SetInt("level_selected", l + 1);
            }
            index_s = PlayerPrefs.GetInt("ls_20");
            PlayerPrefs.Save();
        }
    }



}
