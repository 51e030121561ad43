/*
 * Toggles OB_ACTIVE after a delay. When Active is true it hides the object and shows it again
 * after WaitTime seconds; when Active is false it shows the object and hides it after the delay.
 */
using UnityEngine;
using System.Collections;

public class Wait_Active : MonoBehaviour {

	public GameObject OB_ACTIVE;
	public bool Active = true;
	public float WaitTime = 1;

	void Start () {
		if(Active){
			StartCoroutine("WaitActive");
		}
		else{
			StartCoroutine("WaitDeActive");
		}

	}

	IEnumerator WaitActive () {
		OB_ACTIVE.SetActive(false);

		yield return new WaitForSeconds(WaitTime);

		OB_ACTIVE.SetActive(true);
		
	}
	
	IEnumerator WaitDeActive () {
		OB_ACTIVE.SetActive(true);
		
		yield return new WaitForSeconds(WaitTime);
		
		OB_ACTIVE.SetActive(false);
		
	}
	
}
