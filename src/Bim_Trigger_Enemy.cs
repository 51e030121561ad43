/*
 * An enemy projectile is pushed along its local right and holds a five-float payload given through
 * SET_DAMAGE. When it touches a PLAYERMM object, it shows FX_HIT, sends the payload to
 * GetDam_Array, may apply a status condition, and is destroyed unless PASS is set. With
 * With_Wait_Collider_Off the collider turns off after a delay, so a lingering or piercing shot can
 * only hit early in its life.
 */
using UnityEngine;
using System.Collections;

public class Bim_Trigger_Enemy : MonoBehaviour
{
	public bool PASS;

	public GameObject FX_HIT;

	public bool Skill_Not_move_Bool;

	//--Property
	public int Elemental;
	public int Damage;
	public int Cri_Persent;
	public int Cri_Damage;

	public int TrueDamage_Persent;
	//--Property


	public float Des_Time = 2f;
	public float Speed;
	

	public Rigidbody2D rg;

	public bool With_Wait_Collider_Off;
	public Collider2D ThisCollider;
	
	public float Wait_Wait_Collider_Off_Time = 0.5f;


	public float SP_INDEX;
	public float SP_TIME;
	public int SP_PERSENT;


	void Start()
	{
		this.GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);
		Destroy(gameObject, Des_Time);

		 if (With_Wait_Collider_Off)
		{
			// The coroutine is started by its string name, so this string must match
			// toWait_Collider_Off exactly.
			StartCoroutine("toWait_Collider_Off");
		}
	}

	IEnumerator toWait_Collider_Off()
	{
		yield return new WaitForSeconds(Wait_Wait_Collider_Off_Time);
		// ThisCollider must be assigned whenever With_Wait_Collider_Off is set.
		ThisCollider.enabled = false;
	}

	
	float[] send_bim_data = new float[5];
	float[] SP_SEND = new float[2];
	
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
		Vector3 offsets = new Vector3(0f, 2f, 0f);
		Vector3 SkillEffectPosition = new Vector3(0f, 2f, 0f);
		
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

			// The effect spawns before the damage is sent, on the projectile or on the target
			// depending on Skill_Not_move_Bool.
			if(FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
			{
				Instantiate(FX_HIT, hit.position, transform.rotation);
			}

			other.gameObject.SendMessage("GetDam_Array", send_bim_data, SendMessageOptions.DontRequireReceiver);



			if(SP_INDEX != 0)
			{
				// The roll runs from 1 to 100 and applies when it is at most SP_PERSENT. A value
				// of 0 never applies the condition, and 100 always does.
				int GetRan = Random.Range(1, 101);
				
				if (GetRan <= SP_PERSENT)
				{
					SP_SEND[0] = SP_INDEX;
					
					SP_SEND[1] = SP_TIME;
					
					other.gameObject.SendMessage("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);
				}
			}



			if(!PASS)
			{ Destroy(gameObject); }
		
		}
		
	}
}
