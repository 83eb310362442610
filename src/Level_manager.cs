/*
 * Drives a two-page level-select screen whose buttons unlock up to a saved level and show earned
 * stars. Start reads level_selected from PlayerPrefs and opens the page holding it: group1 for 10
 * or below, group2 otherwise. It then calls check_set, which unlocks buttons and calls get_stars
 * for each unlocked level. right and left flip between the two pages. Only the arrow pointing at
 * the hidden page stays clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_manager : MonoBehaviour {

	public Button l_btn;
	public Button r_btn;
	public GameObject group1;
	public GameObject group2;

	public static int last_opened_level;
	/// <summary>
	/// Holds the star count last read by get_stars. After Start it is the value for the highest
	/// unlocked level, up to 20.
	/// </summary>
	public static int level_stars;
	public Button[] level_btn;
	public Sprite[] level_img;
	public GameObject[] stars_1;
	public GameObject[] stars_2;
	public GameObject[] stars_3;
	public GameObject[] stars_4;
	public GameObject[] stars_5;
	public GameObject[] stars_6;
	public GameObject[] stars_7;
	public GameObject[] stars_8;
	public GameObject[] stars_9;
	public GameObject[] stars_10;
	public GameObject[] stars_11;
	public GameObject[] stars_12;
	public GameObject[] stars_13;
	public GameObject[] stars_14;
	public GameObject[] stars_15;
	public GameObject[] stars_16;
	public GameObject[] stars_17;
	public GameObject[] stars_18;
	public GameObject[] stars_19;
	public GameObject[] stars_20;

	void Start () {
		// An unset key reads as 0, which also opens the first page.
		if (PlayerPrefs.GetInt ("level_selected") <= 10) {
			
			group1.SetActive(true);
			group2.SetActive(false);
			l_btn.interactable = false;
			r_btn.interactable = true;

		} else {
			group1.SetActive(false);
			group2.SetActive(true);
			l_btn.interactable = true;
			r_btn.interactable = false;
		}
		check_set (PlayerPrefs.GetInt ("level_selected"));
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Button handler that shows the second page and enables only the left arrow. left does the
	/// reverse.
	/// </summary>
	public void right(){
		group1.SetActive(false);
		group2.SetActive(true);
		l_btn.interactable = true;
		r_btn.interactable = false;


	}
	public void left(){
		group1.SetActive(true);
		group2.SetActive(false);
		l_btn.interactable = false;
		r_btn.interactable = true;
	}


	/// <summary>
	/// ls is the highest unlocked level. Worked case ls = 3: buttons 1 to 3 become interactable
	/// with their own sprites and stars, and buttons 4 to 20 are disabled with level_img[0]. Button
	/// 1 is never disabled, so with ls = 0 it keeps its scene state. level_btn and level_img are
	/// indexed from 1 to 20, so each needs 21 entries.
	/// </summary>
	void check_set(int ls){
		for (int t = 1; t<= 20; t++) {

			if(t <= ls){
				level_btn[t].interactable = true;
				level_btn[t].image.sprite = level_img[t];
				get_stars(t);
			}else{
				if(t!=1){
					level_btn[t].interactable = false;
					level_btn[t].image.sprite = level_img[0];
				}
			}

		}
	}

	/// <summary>
	/// Reads the saved star count under the key ls_ followed by the level number. It then activates
	/// that many leading entries of the matching stars_ array, so that array must hold at least
	/// that many entries. Stars are only switched on here, never off.
	/// </summary>
	void get_stars(int i){

		if (i == 1) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_1 [s].SetActive (true);
			}
		}
		if (i == 2) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_2 [s].SetActive (true);
			}
		}
		if (i == 3) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_3 [s].SetActive (true);
			}
		}
		if (i == 4) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_4 [s].SetActive (true);
			}
		}
		if (i == 5) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_5 [s].SetActive (true);
			}
		}
		if (i == 6) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_6 [s].SetActive (true);
			}
		}
		if (i == 7) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_7 [s].SetActive (true);
			}
		}
		if (i == 8) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_8 [s].SetActive (true);
			}
		}
		if (i == 9) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_9 [s].SetActive (true);
			}
		}
		if (i == 10) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_10 [s].SetActive (true);
			}
		}
		if (i == 11) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_11 [s].SetActive (true);
			}
		}
		if (i == 12) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_12 [s].SetActive (true);
			}
		}
		if (i == 13) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_13 [s].SetActive (true);
			}
		}
		if (i == 14) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_14 [s].SetActive (true);
			}
		}
		if (i == 15) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_15 [s].SetActive (true);
			}
		}
		if (i == 16) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_16 [s].SetActive (true);
			}
		}
		if (i == 17) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_17 [s].SetActive (true);
			}
		}
		if (i == 18) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_18 [s].SetActive (true);
			}
		}
		if (i == 19) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_19 [s].SetActive (true);
			}
		}
		if (i == 20) {
			level_stars = PlayerPrefs.GetInt ("ls_" + i);

			for (int s = 0; s < level_stars; s++) {
				stars_20 [s].SetActive (true);
			}
		}
	}

}
