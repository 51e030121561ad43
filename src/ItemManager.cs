using UnityEngine;

/// <summary>
/// The prefabs of the objects made in the game (merge monsters, enemies, bosses, eggs, numbers, shots).
/// </summary>
public class ItemManager : MonoBehaviour {

	public static ItemManager instance;

	public GameObject[] OB_Merge_Mon;
	public GameObject[] OB_PLAYER_MERGEMON;
	public GameObject[] OB_ENEMY_MERGEMON;
	public GameObject[] OB_BOSS_ENEMY_MERGEMON;
	public GameObject[] OB_BOSS_ENEMY_GOLEM;
	public GameObject[] OB_BOSS_ENEMY_GOLEM_Small;
	public GameObject[] OB_BOSS_ENEMY_ANCIENT;
	public GameObject[] OB_BOSS_ENEMY_ANCIENT_Small;
	public GameObject[] Item_Eggs;
	public GameObject[] Sprite_Number;
	public GameObject[] Sprite_Number_Damage;
	public GameObject[] Sprite_Number_Condition;
	public GameObject[] EF_Passive;
	public GameObject[] EF_PING;
	public GameObject[] TANK_BULLET;
	public RuntimeAnimatorController[] Ani_Solider;

	void Awake()
	{
		instance = this;
	}
}
