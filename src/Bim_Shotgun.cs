/*
 * Splits one shot's five-value damage payload across the projectiles in Bim_ob and passes a status
 * condition on to them. A spawner calls SET_CONDITION first and then SET_DAMAGE, which divides
 * slot 1 by the projectile count and at once pushes both arrays to every projectile. If SET_DAMAGE
 * comes first, SP_INDEX is still 0 and no condition is sent. The object destroys itself after
 * Des_Time seconds.
 */
using UnityEngine;

public class Bim_Shotgun : MonoBehaviour
{
	public GameObject[] Bim_ob;

	public int Damage;

	int SP_PERSENT = 25;

	float[] SP_SEND = new float[2];

	float[] send_bim_data = new float[5];
	
	public float SP_INDEX;
	public float SP_TIME;

	public float Des_Time = 3f;
	
	void Start()
	{	
		Destroy(gameObject, Des_Time);
	}

	////////////////////////////////////////////////////////////////
	public void SET_CONDITION(float[] getsp_float_)
	{
		SP_INDEX = getsp_float_[0];

		SP_TIME = getsp_float_[1];

		SP_SEND[0] = SP_INDEX;

		SP_SEND[1] = SP_TIME;
	}
	public void SET_DAMAGE(float[] getdam_int_)
	{
		send_bim_data[0] = getdam_int_[0];
		// Slot 1 is shared evenly: 90 over three projectiles sends 30 to each.
		send_bim_data[1] = getdam_int_[1] / Bim_ob.Length;
		send_bim_data[2] = getdam_int_[2];
		send_bim_data[3] = getdam_int_[3];
		send_bim_data[4] = getdam_int_[4];

		Set_Bim_Data();
	}

	public void Set_Bim_Data()
	{
		for(int i = 0 ; i < Bim_ob.Length ; i++)
		{
			if(SP_INDEX != 0)
			{
				Bim_ob[i].SendMessage("SET_CONDITION", SP_SEND, SendMessageOptions.DontRequireReceiver);
			}
			
			Bim_ob[i].SendMessage("SET_DAMAGE", send_bim_data, SendMessageOptions.DontRequireReceiver);
		}
	}
	
}
