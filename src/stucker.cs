/*
 * Sets the shared static stuck_detector after ten unbroken seconds inside a trigger tagged
 * "stucker"; leaving that trigger stops every pending timer.
 */
using UnityEngine;
using System.Collections;

public class stucker : MonoBehaviour
{
    private float stuck_time;
    public static bool stuck_detector;
    private bool own_detector;
    void Start()
    {
        stuck_time = 0.0f;
        stuck_detector = false;
        own_detector = false;
        PlayerPrefs.SetInt("abc",0);
    }

    private void OnTriggerStay(Collider obj)
    {
        if (obj.gameObject.tag == "stucker")
        {
           
            own_detector = true;
            // Runs every physics step while overlapping, starting a new timer each time.
            StartCoroutine(waiting());
        }
    }
    private void OnTriggerExit(Collider obj)
    {
        if (obj.gameObject.tag == "stucker")
        {
            stuck_time = 0.0f;
            own_detector = false;
            // Cancels all pending waiting timers, so a later re-entry restarts the full ten
            // seconds.
            StopAllCoroutines();
        }
    }
    private IEnumerator waiting()
    {
        yield return new WaitForSeconds(10.0f);
        if (own_detector)
        {
            stuck_detector = true;
        } else {
            stuck_detector = false;
        }
    }
}
