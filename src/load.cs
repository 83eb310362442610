/*
 * Starts a loading ad, waits two seconds, then loads scene index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class load : MonoBehaviour {

	void Start () {
		AdsManager.defaultManager.Start_Loading_Ad ();
		StartCoroutine (loading ());
	}
	
	IEnumerator loading(){
		yield return new WaitForSeconds (2f);
		Application.LoadLevel(1);


	}
}
