/*
 * Each time the object is enabled, plays one animation clip at Animation_Speed and stops all other
 * clips.
 */
using UnityEngine;

public class UI_MOVE : MonoBehaviour {
	public AnimationClip Animation_Move;
	string Animation_Name; 
	public float Animation_Speed;

    void OnEnable()
    {
		StarAnimation();
	}
	void StarAnimation()
	{
		// Zero, the unset default, is read as normal speed 1.
		if (Animation_Speed == 0) {
			Animation_Speed = 1f;
		}
		Animation_Name = Animation_Move.name;
		GetComponent<Animation>()[Animation_Name].speed = Animation_Speed;
		GetComponent<Animation>().Play(Animation_Name,PlayMode.StopAll);
	}
}
