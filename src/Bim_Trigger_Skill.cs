/*
 * A player skill projectile has three hit modes against ENEMYMM targets. DivShot damages the
 * target directly and also spawns FX_HIT as a follow-up that carries the same payload and any
 * rolled condition. EXPLOSION only spawns FX_HIT and hands it the payload. Otherwise it damages
 * directly and shows a cosmetic effect. SET_DAMAGE and SET_CONDITION receive data from spawners
 * such as Bim_Shotgun or a parent skill, so payloads can pass down a chain. Collider coroutines
 * limit when it can hit, and PASS with PASS_Numb bounds how many targets it pierces.
 */
using UnityEngine;
using System.Collections;

public class Bim_Trigger_Skill : MonoBehaviour
{
	///<summary>
	/// Skill
	/// </summary>
	public bool PASS;
	
	public bool EXPLOSION;

	public bool DivShot;

	public bool Skill_Not_move_Bool;
	
	public bool Wait_Collider_On;
	public float Wait_Collider;
	public Collider2D Collider_This;

	public bool Wait_Collider_Off;
	public float Wait_Collider_Off_Time;

	public GameObject FX_HIT;
	public GameObject FX_BREAK;

	public int Type_This;
	
	int Pass_Number;
	int Critical_Bool;

	int Damage;
	
	public float Speed;

	public float Des_Time = 3f;

	public bool With_Up;

	public float Up_Speed;

	public Rigidbody2D rg;

	public float SP_INDEX;
	public float SP_TIME;

	float[] outfloat = new float[6];

	public int PASS_Numb = 1000;

	/// <summary>
	/// Condition rolls use a fixed 25 percent chance that is not shown in the inspector.
	/// </summary>
	int SP_PERSENT = 25;

	float[] SP_SEND = new float[2];

	float[] send_bim_data = new float[5];
	
	void Start()
	{
		this.GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);

		// The optional upward push adds to the forward one, which gives a diagonal launch.
		if (With_Up)
		{
			this.GetComponent<Rigidbody2D>().AddForce(transform.up * Up_Speed);
		}

		Destroy(gameObject, Des_Time);

		// If both flags are set, both coroutines write Collider_This.enabled, and the one that
		// finishes later decides the final state.
		if (Wait_Collider_On)
		{
			StartCoroutine("Wait_Collider_Active");
		}

		if (Wait_Collider_Off)
		{
			StartCoroutine("Wait_Collider_DeActive");
		}

	}

	IEnumerator Wait_Collider_Active()
	{
		Collider_This.enabled = false;
		yield return new WaitForSeconds(Wait_Collider);
		Collider_This.enabled = true;
	}



	/// <summary>
	/// This is the reverse of Wait_Collider_Active: the projectile can hit only during its first
	/// Wait_Collider_Off_Time seconds.
	/// </summary>
	IEnumerator Wait_Collider_DeActive()
	{
		Collider_This.enabled = true;
		yield return new WaitForSeconds(Wait_Collider_Off_Time);
		Collider_This.enabled = false;
	}

	////////////////////////////////////////////////


	public void SET_CONDITION(float[] getsp_float_)
	{
		// A parent sets SP_INDEX here, which turns on this object's own condition rolls on later
		// hits.
		SP_INDEX = getsp_float_[0];
		
		SP_TIME = getsp_float_[1];

		SP_SEND[0] = SP_INDEX;
		
		SP_SEND[1] = SP_TIME;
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
		if(other.tag == "ENEMYMM")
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


			if(DivShot)
			{
				other.gameObject.SendMessage("GetDam_Array_Magic", send_bim_data, SendMessageOptions.DontRequireReceiver);

				// The follow-up uses the prefab's own rotation, and it spawns even when effects
				// are off.
				GameObject outbj = Instantiate(FX_HIT, hit.position, FX_HIT.transform.rotation) as GameObject;

				if(SP_INDEX != 0)
				{
					int GetRan = Random.Range(1, 101);
					
					if (GetRan <= SP_PERSENT)
					{
						SP_SEND[0] = SP_INDEX;
						
						SP_SEND[1] = SP_TIME;
						
						
						other.gameObject.SendMessage("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);

						// The follow-up gets the condition only when this roll succeeds.
						outbj.SendMessage("SET_CONDITION", SP_SEND, SendMessageOptions.DontRequireReceiver);
					}
				}

				// The same five values are passed on unchanged, so the follow-up deals the full
				// payload again.
				outbj.SendMessage("SET_DAMAGE", send_bim_data, SendMessageOptions.DontRequireReceiver);

			}
			else if(EXPLOSION)
			{
				GameObject outbj = Instantiate(FX_HIT, hit.position, FX_HIT.transform.rotation) as GameObject;

				if(SP_INDEX != 0)
				{
					int GetRan = Random.Range(1, 101);
					
					if (GetRan <= SP_PERSENT)
					{
						SP_SEND[0] = SP_INDEX;
						
						SP_SEND[1] = SP_TIME;
						
						outbj.SendMessage("SET_CONDITION", SP_SEND, SendMessageOptions.DontRequireReceiver);
					}
				}

				outbj.SendMessage("SET_DAMAGE", send_bim_data, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				other.gameObject.SendMessage("GetDam_Array_Magic", send_bim_data, SendMessageOptions.DontRequireReceiver); 

				if(SP_INDEX != 0)
				{
					int GetRan = Random.Range(1, 101);
					
					if (GetRan <= SP_PERSENT)
					{
						SP_SEND[0] = SP_INDEX;
						
						SP_SEND[1] = SP_TIME;
						
						other.gameObject.SendMessage("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);
					}
				}
				
				if(FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
				{
					Instantiate(FX_HIT, hit.position, FX_HIT.transform.rotation);
				}
			}
			


			// Stationary skills skip every destruction path below.
			if(!Skill_Not_move_Bool)
			{
				if(PASS)
				{
					// PASS_Numb drops by one per hit. With the default 1000, the projectile
					// pierces 1000 targets and is destroyed on hit 1001, spawning FX_BREAK if
					// effects are on.
					if(PASS_Numb <= 0)
					{ 
						if(PlayerPrefs.GetInt("effect2d_on") == 0 && FX_BREAK)
						{
					  Instantiate(FX_BREAK, hit.position, FX_BREAK.transform.rotation);
						}
						Destroy(gameObject);
					}
					else{PASS_Numb -= 1;}
				}
				else
				{ Destroy(gameObject); }
			}
			else
			{
				
			}

		

		}
		
	}


}
