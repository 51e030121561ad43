/*
 * On each enable, hides OB_ACTIVE and waits WaitTime seconds, then shows it again and plays the
 * clip the same way UI_MOVE does.
 */
using UnityEngine;
using System.Collections;

public class UI_MOVE_Wait : MonoBehaviour {
	public float WaitTime;
	public AnimationClip Animation_Move;
	string Animation_Name; 
	public float Animation_Speed;
	public GameObject OB_ACTIVE;
	void OnEnable()
	{
		// If this object is disabled during the wait, Unity stops the coroutine, and OB_ACTIVE
		// stays hidden until the next enable.
		StartCoroutine("WaitAni");
	}
	
	void StarAnimation()
	{
		if (Animation_Speed == 0) {
			Animation_Speed = 1f;
		}
		Animation_Name = Animation_Move.name;
		GetComponent<Animation>()[Animation_Name].speed = Animation_Speed;
		GetComponent<Animation>().Play(Animation_Name,PlayMode.StopAll);
	}
	
	IEnumerator WaitAni()
	{
		OB_ACTIVE.SetActive(false);
		yield return new WaitForSeconds(WaitTime);
		OB_ACTIVE.SetActive(true);
		StarAnimation();
	}
}
