/*
 * Launches a taming ball with a one-time push of Speed along its right axis and Speed_Up along its
 * up axis. On touching a collider tagged "Taming", a ball with Bool_Pass set spawns the miss
 * effect and keeps flying. Otherwise it spawns the hit effect, tells the target to run Des_This
 * and destroys itself.
 */
using UnityEngine;

public class Trainer_Taming_Ball : MonoBehaviour {
	
	
	[HideInInspector] public bool Bool_Pass;
	public GameObject FX_HIT;
	public GameObject FX_MISS;
	
	public float Speed ;
	public float Speed_Up ;
	
	public Rigidbody2D rg;
	
	float Send_Data;
	
	void Start () {
		this.GetComponent<Rigidbody2D>().AddForce(this.transform.right*Speed);
		this.GetComponent<Rigidbody2D>().AddForce(this.transform.up*Speed_Up);
	}
	
	void SetBool_Pass(bool setb_){
		Bool_Pass = setb_;
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.tag=="Taming"){
			var Taming = other.transform;
			if(Bool_Pass){
				Instantiate(FX_MISS,this.transform.position,this.transform.rotation);
			}
			else{
				// The hit effect and the Des_This message both depend on FX_HIT being assigned,
				// but the ball is destroyed either way.
				if(FX_HIT)	{
					Instantiate(FX_HIT,this.transform.position,this.transform.rotation);
					other.gameObject.SendMessage("Des_This",SendMessageOptions.DontRequireReceiver);

				}
				Destroy(this.gameObject);
			}
		}
	}
}
