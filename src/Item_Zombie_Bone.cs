/*
 * Spins off a spawned bone by pushing its Rigidbody2D once, with a random force between 0 and
 * Speed along its up and its right axes.
 */
using UnityEngine;

public class Item_Zombie_Bone : MonoBehaviour {
	
	float x_;
	float y_;
	
	
	public float Speed = 50;
	
	void Start () {
		x_ = Random.Range(0, Speed);
		y_ = Random.Range(0, Speed);
		
		this.GetComponent<Rigidbody2D>().AddForce(this.transform.up*y_);
		this.GetComponent<Rigidbody2D>().AddForce(this.transform.right*x_);
	}
}
