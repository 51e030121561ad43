/*
 * Shows a single skin variant by turning off every object in SkinOb and then turning on the one at
 * SkinNumb_, which must be a valid index.
 */
using UnityEngine;

public class SetSkin_num : MonoBehaviour {
	
	public GameObject[] SkinOb;
	
	void SetSkin (int SkinNumb_) {

		for(int i = 0; i < SkinOb.Length; i++){
			SkinOb[i].SetActive(false);
		}
		SkinOb[SkinNumb_].SetActive(true);
	}
	
	
}
