/*
 * Waits half a second, then loads the "Logo" scene.
 */
using UnityEngine;
using System.Collections;

public class SplashEvvonia : MonoBehaviour
{
	// Use this for initialization
	IEnumerator Start () {
	
		yield return new WaitForSeconds(0.5f); 
		Application.LoadLevel("Logo");
	}
}
