/*
 * A player projectile is pushed along its local right and holds a five-float payload given through
 * SET_DAMAGE. When it touches an ENEMYMM object, it either sends that payload to GetDam_Array or
 * spawns FX_HIT as an explosion carrying it. Unless PASS is set, it is destroyed on its first hit;
 * otherwise the two-second timer ends it.
 */
using UnityEngine;

public class Bim_Trigger : MonoBehaviour
{
	public bool PASS;
	public bool EXPLOSION;

	public GameObject FX_HIT;

	public bool Skill_Not_move_Bool;

	//--Property
	public int Elemental;
	public int Damage;
	public int Cri_Persent;
	public int Cri_Damage;

	public int TrueDamage_Persent;
	//--Property

	public float Speed;

	public Rigidbody2D rg;

	void Start()
	{
		// The force is applied once at spawn, and Speed scales the push along transform.right.
		this.GetComponent<Rigidbody2D>().AddForce(transform.right * Speed);

		Destroy(gameObject, 2.0f);
	}


	float[] send_bim_data = new float[5];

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

		if(other.tag == "ENEMYMM")
		{

			Transform hit = null;


			// Stationary skills anchor the effect on the target instead of on the projectile.
			if(!Skill_Not_move_Bool)
			{
				hit = transform;
			}
			else
			{
				hit = other.transform;
			}

			if(!EXPLOSION)
			{
				other.gameObject.SendMessage("GetDam_Array", send_bim_data, SendMessageOptions.DontRequireReceiver);

				// PlayerPrefs.GetInt returns 0 for a missing key, so effects show unless
				// effect2d_on is set to something else.
				if(FX_HIT && PlayerPrefs.GetInt("effect2d_on") == 0)
				{
					Instantiate(FX_HIT, hit.position, transform.rotation);
				}
			}
			else
			{
				// In explosion mode FX_HIT is spawned whatever effect2d_on holds, because it
				// carries the damage.
				GameObject outbj = Instantiate(FX_HIT, hit.position, transform.rotation) as GameObject;
				outbj.SendMessage("SET_DAMAGE", send_bim_data, SendMessageOptions.DontRequireReceiver);

			}
													
			if(!PASS)
			{
				Destroy(gameObject);
			}
		
		}
		
	}
}
