using UnityEngine;

public class M_Merge : MonoBehaviour {

	public int Tier;
	[HideInInspector] public bool Moving;
}
