/*
 * Public methods for UI events: show, hide or flip a GameObject, or load a named scene after
 * writing the PlayerPrefs key OpenGr (1 from LoadLevel, 0 from LoadLevelHome).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PhoneMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetTrue(GameObject target)
    {
        target.gameObject.SetActive(true);
    }

    public void SetFalse(GameObject target)
    {
        target.gameObject.SetActive(false);
    }

    public void ToggleObject(GameObject target)
    {
        // Reads activeSelf, the object's own flag, so the toggle still flips even when an inactive
        // parent keeps it hidden.
        target.gameObject.SetActive(!target.activeSelf);
    }

    public void LoadLevel(string name)
    {
        PlayerPrefs.SetInt("OpenGr", 1);
        SceneManager.LoadScene(name);

    }

    public void LoadLevelHome(string name)
    {
      if (PlayerPrefs.GetInt("RemoveAD") == 0)
      {
        
      }
        PlayerPrefs.SetInt("OpenGr", 0);
        SceneManager.LoadScene(name);
    }
	
	
}
