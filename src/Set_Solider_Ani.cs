/*
 * Swaps the soldier's animator controller for the one at index_ in ItemManager's Ani_Solider list,
 * and remembers the index.
 */
using UnityEngine;

public class Set_Solider_Ani : MonoBehaviour {

	public Animator Ani_Solider;

	[HideInInspector] public int  Solider_Index = 1;

	
	void Start () {
		
	}
	
	void Set_Ob_Enemy(int index_){
		Solider_Index = index_;
		Ani_Solider.runtimeAnimatorController = ItemManager.instance.Ani_Solider[index_];
	}

	
}
