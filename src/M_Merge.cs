using UnityEngine;

/// <summary>
/// A merge monster on the lobby board (ItemManager.OB_Merge_Mon[Tier] prefab, tag DRAG).
/// The lobby makes it and sends Set_Index (its board cell) and SetPos_Vec3 (where it goes). While going it
/// is Moving and can't be picked up; on arriving it writes that place to the lobby (Set_Pos_Mergemon) and saves.
/// Dropped (Check_Merge) on a merge monster of the same Tier standing below, both leave the board
/// (Des_Mergemon) and the lobby makes the merge result with Make_Merge_In(Tier + 1). Otherwise only the
/// drop place is written. Merge_Auto walks to another merge monster of the same Tier and merges the same way.
/// </summary>
public class M_Merge : MonoBehaviour {

	public int Tier;
	[HideInInspector] public bool Moving;
	public float Speed_Move = 20f;
	public SpriteRenderer Sprite_MM;
	public GameObject EF_P_Egg;		// 알에서 높은 단계로 나왔을 때
	public GameObject EF_P_Mix;		// 합성에서 한 단계 더 올랐을 때

	private int Index_MM;
	private Vector3 Pos_Target;
	private M_Merge Merge_Target;
	private bool Wait_Merge;		//자동 합성에서 다른 머지몬이 오기를 기다린다 (Moving 이지만 가지 않는다)

	void Awake()
	{
		EF_P_Egg.SetActive(false);
		EF_P_Mix.SetActive(false);
	}

	void Set_Index(int index_)
	{
		Index_MM = index_;
	}

	void SetPos_Vec3(Vector3 pos_)
	{
		Pos_Target = pos_;
		Moving = true;
	}

	void Set_P_Egg()
	{
		EF_P_Egg.SetActive(true);
	}

	void Set_P_Mix()
	{
		EF_P_Mix.SetActive(true);
	}

	//집었을 때: 끄는 동안 다른 머지몬 위에 그린다
	void ToSelected()
	{
		Sprite_MM.sortingOrder = 1;
	}

	//놓았을 때
	void Check_Merge()
	{
		Sprite_MM.sortingOrder = 0;
		//놓은 자리 아래의 머지몬 (자기 콜라이더는 잠시 끈다)
		Collider2D col_ = GetComponent<Collider2D>();
		col_.enabled = false;
		RaycastHit2D hit_ = Physics2D.Raycast(transform.position, Vector2.zero);
		col_.enabled = true;
		M_Merge other_ = null;
		if(hit_.collider != null && hit_.collider.tag == "DRAG") other_ = hit_.collider.GetComponent<M_Merge>();

		if(other_ != null && other_.Tier == Tier && !other_.Moving)
		{
			Merge(other_);
		}
		else
		{
			GameScript_Lobby_RENVATEC.instance.Set_Pos_Mergemon(Index_MM, transform.position);
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
		}
	}

	//자동 합성: 판에서 같은 Tier 인 다른 머지몬에게 간다. 그 머지몬은 닿을 때까지 Moving 으로 묶어 둔다.
	void Merge_Auto()
	{
		if(Moving) return;
		GameScript_Lobby_RENVATEC lobby_ = GameScript_Lobby_RENVATEC.instance;
		for(int i=0; i<lobby_.Index_MM_Normal.Length; i++)
		{
			if(i != Index_MM && lobby_.Index_MM_Normal[i] == Tier && !lobby_.OB_MM_Normal_Merge[i].GetComponent<M_Merge>().Moving)
			{
				Merge_Target = lobby_.OB_MM_Normal_Merge[i].GetComponent<M_Merge>();
				Merge_Target.Moving = true;
				Merge_Target.Wait_Merge = true;
				SetPos_Vec3(Merge_Target.transform.position);
				return;
			}
		}
	}

	void Update()
	{
		if(Moving && !Wait_Merge)
		{
			float step_ = Speed_Move * Time.deltaTime;
			float dist_ = Vector2.Distance(transform.position, Pos_Target);
			if(dist_ > step_)
			{
				transform.position = transform.position + (Pos_Target - transform.position) * (step_ / dist_);
				return;
			}
			transform.position = Pos_Target;
			Moving = false;
			if(Merge_Target != null)
			{
				Merge(Merge_Target);
				return;
			}
			GameScript_Lobby_RENVATEC.instance.Set_Pos_Mergemon(Index_MM, transform.position);
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
		}
	}

	//둘 다 판에서 빼고 지운 뒤, 로비가 다음 Tier 를 만든다 (빈 칸이 먼저 생겨야 한다)
	void Merge(M_Merge other_)
	{
		GameScript_Lobby_RENVATEC lobby_ = GameScript_Lobby_RENVATEC.instance;
		lobby_.Des_Mergemon(Index_MM);
		lobby_.Des_Mergemon(other_.Index_MM);
		Destroy(other_.gameObject);
		Destroy(gameObject);
		lobby_.Make_Merge_In(Tier + 1, transform.position, other_.transform.position);
		lobby_.PlayerData_Save();
	}
}
