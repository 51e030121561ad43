using UnityEngine;
using System.Collections.Generic;

public class DataTableManager : Singleton<DataTableManager> {

	public class Mergemon { public int MM_RARE, MM_ELEMENTAL, MM_DAMAGE, MM_HP, MM_DEFENSE, MM_NAME_INT, MM_TYPE, MM_SP1_INDEX, MM_SP1_PERSENT, MM_SP1_VALUE, MM_Passive_Effect_Index, MM_Passive_Effect_Value; public float MM_AT_SPEED, MM_MOVE_SPEED; }
	public class Rune { public int R_STAR, R_TYPE, R_GRADE, R_NAME, R_AB_INDEX, R_AB_DEFAULT; public float R_AB_UP; }
	public class Skin { public int B_STAR, B_TYPE, B_NAME, B_DAMAGE, B_SP_INDEX, B_SP_VALUE; public float B_RELOAD_TIME, B_CRI_PER, B_CRI_DAM, B_DOUBLE_PER; }
	public class SkinCollect { public int S_SCO_S1, S_SCO_S2, S_SCO_S3, S_SCO_S4, S_SCO_S5, S_SCO_S6, S_SCO_NAME_INT, S_SCO_SP_INDEX, S_SCO_SP_VALUE; }
	public class Tank { public int T_BUY_PRICE, T_SP_INDEX, T_SP_VAL, T_DAMAGE, T_RELOAD; }
	public class Magicshop { public int MGS_RARE, MGS_NUMB, PRICE_GEM, PRICE_GOLD; }
	public class Stage { public int STAGE_BG_MAP, STAGE_BG_WEATHER, STAGE_OBSTACLE, STAGE_BGM, STAGE_LV, STAGE_LV_B, STAGE_INDEX_B, STAGE_M1, STAGE_M2, STAGE_M3, STAGE_M4, STAGE_M5, STAGE_M6, STAGE_M7, STAGE_M8, STAGE_M9, STAGE_M10, STAGE_GETGOLD, STAGE_GETITEM, STAGE_GETBONE, STAGE_TAMING_INDEX, STAGE_TAMING_PER, STAGE_RUNE_MIN, STAGE_RUNE_MAX, STAGE_RUNE_PERSENT, STAGE_CRI_INDEX, STAGE_CRI_NUMB, STAGE_EGG_INDEX, STAGE_EGG_NUMB; }

	public Dictionary<int, Mergemon> refMergemon = new Dictionary<int, Mergemon>();
	public Dictionary<int, Rune> refRune = new Dictionary<int, Rune>();
	public Dictionary<int, Skin> refSkin = new Dictionary<int, Skin>();
	public Dictionary<int, SkinCollect> refSkinCollect = new Dictionary<int, SkinCollect>();
	public Dictionary<int, Tank> refTank = new Dictionary<int, Tank>();
	public Dictionary<int, Magicshop> refMagicshop = new Dictionary<int, Magicshop>();
	public Dictionary<int, Stage> refStage = new Dictionary<int, Stage>();
	public Dictionary<int, Stage> refAdv_0 = new Dictionary<int, Stage>();
	public Dictionary<int, Stage> refAdv_1 = new Dictionary<int, Stage>();
	public Dictionary<int, Stage> refAdv_2 = new Dictionary<int, Stage>();
	public Dictionary<int, Stage> refAdv_4 = new Dictionary<int, Stage>();

	public string GetLanguageData(int id_) { return ""; }
	public string GetData_Name(int id_) { return ""; }
}
