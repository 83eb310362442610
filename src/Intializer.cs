/*
 * Builds the chosen level when the scene starts and runs a start countdown. Start reads the saved
 * level number, spawns that level's road prefab under levels, moves the complete object to the
 * matching com_dec marker and picks a random skybox. Update then drives the countdown text and the
 * elapsed-time text from the seconds since the scene loaded. When the count passes GO, it swaps
 * main for not_main and stops the audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class Intializer : MonoBehaviour {

	public Transform levels;
	public Transform[] com_dec;
	public Transform[] start_point;
	public Transform[] end_point;
	public Material[] skybox;
	public GameObject[] wheather;
	public GameObject[] road_network;
	int lvl_index;
	int whe_index;
	int sky_index;
	public Light sun;
	public bool ii;
	/// <summary>
	/// Public and static, so it can be read without a reference to this component. Update
	/// overwrites it every frame with the seconds since level load.
	/// </summary>
	public static float timer;
	int my_time;
	public Text time;
	public GameObject main;
	public GameObject not_main;
	public GameObject complete;
	public Text three;
	public AudioSource g;

	// Use this for initialization
	void Start () {

		AdsManager.defaultManager.ShowBanner();

		// Resets the time scale to normal, so timeSinceLevelLoad and other scaled timing advance
		// even if a previous scene changed the scale.
		Time.timeScale=1f;

		// PlayerPrefs returns 0 when the key is unset. In that case set_road spawns nothing and
		// set_all_positions uses com_dec[0].
		lvl_index = PlayerPrefs.GetInt("level");
		set_road(lvl_index);
		set_all_positions(lvl_index);
		// The int overload excludes the upper bound, so this picks 1 to 6 and never picks
		// skybox[0]. skybox therefore needs at least seven entries.
		sky_index = Random.Range(1,7);
		RenderSettings.skybox = skybox[sky_index];
		main.SetActive(true);
		not_main.SetActive(false);
		g.Play();
	}
	
	// Update is called once per frame
	void Update () {

		timer = Time.timeSinceLevelLoad;
		my_time = (int)timer;
		// Worked count: at 0.5 s my_time is 0 and the text is 3. At 3 s it reads 0 and is replaced
		// by GO below. At 4 s it reads -1, which triggers the switch.
		three.text = (3 - my_time).ToString ();
		if (three.text == "-1") 
		{
			three.text = "GO";
			main.SetActive(false);
			not_main.SetActive(true);
			g.Stop();
		}
		if (three.text == "0") 
		{
			three.text = "GO";
		}

		// Reads 0 at four seconds, when the countdown reaches -1 and not_main appears. Before that
		// it shows negative values.
		time.text = (my_time-4).ToString();
	}

	//These are setting up the road networks
	
	void set_road(int i){
		// Only level numbers 1 to 20 spawn anything. Each spawns road_network[i] and parents it
		// under levels, so the array needs 21 entries.
		if (i == 1) {
			GameObject temp= Instantiate(road_network[1]);
			temp.transform.parent = levels;
		} else if (i == 2) {
			GameObject temp= Instantiate(road_network[2]);
			temp.transform.parent = levels;
		} else if (i == 3) {
			GameObject temp= Instantiate(road_network[3]);
			temp.transform.parent = levels;
		} else if (i == 4) {
			GameObject temp= Instantiate(road_network[4]);
			temp.transform.parent = levels;
		} else if (i == 5) {
			GameObject temp= Instantiate(road_network[5]);
			temp.transform.parent = levels;
		} else if (i == 6) {
			GameObject temp= Instantiate(road_network[6]);
			temp.transform.parent = levels;
		} else if (i == 7) {
			GameObject temp= Instantiate(road_network[7]);
			temp.transform.parent = levels;
		} else if (i == 8) {
			GameObject temp= Instantiate(road_network[8]);
			temp.transform.parent = levels;
		} else if (i == 9) {
			GameObject temp= Instantiate(road_network[9]);
			temp.transform.parent = levels;
		} else if (i == 10) {
			GameObject temp= Instantiate(road_network[10]);
			temp.transform.parent = levels;
		} else if (i == 11) {
			GameObject temp= Instantiate(road_network[11]);
			temp.transform.parent = levels;
		} else if (i == 12) {
			GameObject temp= Instantiate(road_network[12]);
			temp.transform.parent = levels;
		} else if (i == 13) {
			GameObject temp= Instantiate(road_network[13]);
			temp.transform.parent = levels;
		} else if (i == 14) {
			GameObject temp= Instantiate(road_network[14]);
			temp.transform.parent = levels;
		} else if (i == 15) {
			GameObject temp= Instantiate(road_network[15]);
			temp.transform.parent = levels;
		} else if (i == 16) {
			GameObject temp= Instantiate(road_network[16]);
			temp.transform.parent = levels;
		} else if (i == 17) {
			GameObject temp= Instantiate(road_network[17]);
			temp.transform.parent = levels;
		} else if (i == 18) {
			GameObject temp= Instantiate(road_network[18]);
			temp.transform.parent = levels;
		} else if (i == 19) {
			GameObject temp= Instantiate(road_network[19]);
			temp.transform.parent = levels;
		} else if (i == 20) {
			GameObject temp= Instantiate(road_network[20]);
			temp.transform.parent = levels;
		}
	}
	void all_false(){
		// Deactivates road_network entries 0 through 11 inclusive, twelve in total.
		for (int t = 0; t <= 11; t++) {
			road_network[t].SetActive (false);
		}
	}

	//These are setting up the position of different objects
	
	void set_all_positions(int i){
		// Copies both the position and the rotation of the level's com_dec marker, so com_dec must
		// have an entry at that index.
		complete.transform.position = com_dec [i].position;
		complete.transform.rotation = com_dec [i].rotation;
		
	}
	void set_wheather(int i){
		// Shows exactly one of wheather[1] to wheather[3]. Any other value leaves all three
		// unchanged.
		if(i==1){
			wheather[1].SetActive(true);
			wheather[2].SetActive(false);
			wheather[3].SetActive(false);
		}else if(i==2){
			wheather[1].SetActive(false);
			wheather[2].SetActive(true);
			wheather[3].SetActive(false);
		}else if(i==3){
			wheather[1].SetActive(false);
			wheather[2].SetActive(false);
			wheather[3].SetActive(true);
		}
	}
}
