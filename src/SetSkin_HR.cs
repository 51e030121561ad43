/*
 * Passes one skin number to the head, body and both arms through SetSkin, so each part can switch
 * its own look.
 */
using UnityEngine;

public class SetSkin_HR : MonoBehaviour {

	public GameObject OB_HEAD;
	public GameObject OB_BODY;
	public GameObject OB_L_ARM;
	public GameObject OB_R_ARM;

	public void SetSkin (int skinnumb_) {
		OB_HEAD.SendMessage("SetSkin",skinnumb_,SendMessageOptions.DontRequireReceiver);
		OB_BODY.SendMessage("SetSkin",skinnumb_,SendMessageOptions.DontRequireReceiver);
		OB_L_ARM.SendMessage("SetSkin",skinnumb_,SendMessageOptions.DontRequireReceiver);
		OB_R_ARM.SendMessage("SetSkin",skinnumb_,SendMessageOptions.DontRequireReceiver);

	}
}
