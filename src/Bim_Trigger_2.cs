/*
 * A player projectile takes an int damage array and hits objects tagged ENEMY. It reports damage,
 * critical flag, type and an effect position in one six-float GetDamage_All message. It can also
 * roll a status condition, and it pierces until Pass_Number runs out.
 */
using UnityEngine;

public class Bim_Trigger_2 : MonoBehaviour
{
	/// <summary>
	/// 2
	/// </summary>

	public GameObject FX_HIT;

	public bool Skill_Not_move_Bool;

	//--Property
	[HideInInspector]
	public int Type_This;

	[HideInInspector]
	public int Pass_Number;

	[HideInInspector]
	public int Critical_Bool;

	[HideInInspector]
	public int Damage;

	public float Speed;

	public Rigidbody2D rg;

	public float SP_INDEX;
	public float SP_TIME;
	public int SP_PERSENT;

	void Start()
	{
		this.GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);

		Destroy(gameObject, 2.0f);
	}

	float[] outfloat = new float[6];
	
	float[] SP_SEND = new float[2];

	//--Property

	public void SET_DAMAGE(int[] getdam_int_)
	{
		// Slots are 0 damage, 1 remaining pierces, 2 critical flag and 3 type. An array shorter
		// than four throws.
		Damage = getdam_int_[0];
		Pass_Number = getdam_int_[1];
		Critical_Bool = getdam_int_[2];
		Type_This = getdam_int_[3];
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Vector3 offsets = new Vector3(0f, 2f, 0f);
		Vector3 SkillEffectPosition = new Vector3(0f, 0f, 0f);

		if(other.tag == "ENEMY")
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

			// The effect position sits two units above the anchor. An anchor at (1,0,0) fills
			// slots 3–5 with 1, 2, 0.
			SkillEffectPosition = hit.transform.position + offsets;

			outfloat[0] = Damage;
			outfloat[1] = Critical_Bool;
			outfloat[2] = Type_This;
			outfloat[3] = SkillEffectPosition.x;
			outfloat[4] = SkillEffectPosition.y;
			outfloat[5] = SkillEffectPosition.z;

			other.gameObject.SendMessage ("GetDamage_All", outfloat, SendMessageOptions.DontRequireReceiver);


			if(FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
			{
				Instantiate(FX_HIT, hit.position, transform.rotation);
			}

			if(SP_INDEX != 0)
			{
				// Integer Random.Range excludes its max, so GetRan is 1–100. With SP_PERSENT 25,
				// exactly 25 of the 100 values apply the condition.
				int GetRan = Random.Range(1, 101);

				if (GetRan <= SP_PERSENT)
				{
					SP_SEND[0] = SP_INDEX;
					
					SP_SEND[1] = SP_TIME;

						other.gameObject.SendMessage("Condition_Hit", SP_SEND, SendMessageOptions.DontRequireReceiver);
				}
			}


			// With Pass_Number 2 the projectile survives two hits and is destroyed on the third.
			if(Pass_Number > 0 )
			{
				Pass_Number -= 1;
			}
			else
			{
				Destroy (gameObject);
			}

		}
		 
	}


}
