/*
 * A player heal skill sends SP_PERSENT to GetHeal and shows FX_HIT when it touches a PLAYERMM
 * object. It has no chance roll, so every contact heals. It is not destroyed by a hit and heals
 * each ally it touches until Des_Time ends. Its collider can start disabled for Wait_Collider
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Bim_Trigger_Skill_Heal : MonoBehaviour
{
	/// <summary>
	/// Skill-Heal
	/// </summary>
	public bool PASS;
	
	public bool EXPLOSION;

	public bool Skill_Not_move_Bool;

	public GameObject FX_HIT;

	public int Type_This;
	
	int Pass_Number;
	int Critical_Bool;

	int Damage;
	
	public float Speed;

	public float Des_Time = 3f;

	public bool Wait_Collider_On;
	public float Wait_Collider;
	public Collider2D Collider_This;

	public Rigidbody2D rg;

	public float SP_INDEX;
	public float SP_TIME;
	public int SP_PERSENT;

	float[] outfloat = new float[6];

	float[] SP_SEND = new float[2];




	float[] send_bim_data = new float[5];
	
	void Start()
	{
		this.GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);
		Destroy(gameObject, Des_Time);
		
		if (Wait_Collider_On)
		{
			StartCoroutine("Wait_Collider_Active");
		}
	}
	
	/// <summary>
	/// The collider is off for the first Wait_Collider seconds, so no heal lands during that time.
	/// </summary>
	IEnumerator Wait_Collider_Active()
	{
		Collider_This.enabled = false;
		yield return new WaitForSeconds(Wait_Collider);
		Collider_This.enabled = true;
	}
	
	
	
	public void SET_DAMAGE(float[] getdam_int_)
	{
		send_bim_data[0] = getdam_int_[0];
		send_bim_data[1] = getdam_int_[1];
		send_bim_data[2] = getdam_int_[2];
		send_bim_data[3] = getdam_int_[3];
		send_bim_data[4] = getdam_int_[4];
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "PLAYERMM")
		{
			Transform hit = null;
			
			if(!Skill_Not_move_Bool)
			{
				hit = transform;
			}
			else
			{
				hit = other.transform;
			}

			// SP_PERSENT is sent as a single int, not an array, so the receiving GetHeal must take
			// one int parameter.
			other.gameObject.SendMessage("GetHeal", SP_PERSENT, SendMessageOptions.DontRequireReceiver);

			
			
			if(FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
			{
				// The effect is placed at the projectile or the ally depending on
				// Skill_Not_move_Bool.
				Instantiate(FX_HIT, hit.position, transform.rotation);
			}
			
			
		}
		
	}


}
