/*
 * Holds a tamable soldier target. Set_Ob_Enemy picks its animator controller from ItemManager by
 * index. Des_This, which Trainer_Taming_Ball sends on a hit, spawns two break effects and then
 * destroys the target.
 */
using UnityEngine;

public class Monster_Taming : MonoBehaviour {

	public Animator Ani_Solider;
	
	
	public GameObject FX_BREAK;
	public GameObject FX_BREAK_OB;
	
	[HideInInspector] public int  Solider_Index = 1;
	
	void Start () {

	}
	
	void Set_Ob_Enemy(int index_){
		Solider_Index = index_;
		Ani_Solider.runtimeAnimatorController = ItemManager.instance.Ani_Solider[index_];
	}

	void Des_This (){
		GameObject F = Instantiate(FX_BREAK,this.transform.position,this.transform.rotation) as GameObject;
		// The spawned effect receives the same index, so it can animate with the matching soldier
		// controller.
		F.SendMessage("Set_Ob_Enemy",Solider_Index,SendMessageOptions.DontRequireReceiver);
		
		Instantiate(FX_BREAK_OB,this.transform.position,this.transform.rotation);
		
		Destroy(this.gameObject);
	}
	
	
}
