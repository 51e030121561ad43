/*
 * Reads each table once, in Awake, from a CSV text asset in Resources into a dictionary keyed by
 * its first column, and keeps the result across scene loads. Load maps every other column onto the
 * row class field of the same name by reflection. Other scripts read the public ref dictionaries
 * through the instance, and texts through the two getters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// The game's tables. Reads each CSV in Resources (first line = column names, first column INDEX = number)
/// into rows by number, and keeps them when the scene changes.
/// Texts (Language): one column serves every Language value.
/// </summary>
public class DataTableManager : Singleton<DataTableManager> {

	/// <summary>
	/// Row classes: each CSV header after INDEX must match a public field name exactly, and the
	/// cell must convert to that field's type.
	/// </summary>
	public class Mergemon { public int MM_RARE, MM_ELEMENTAL, MM_DAMAGE, MM_HP, MM_DEFENSE, MM_NAME_INT, MM_TYPE, MM_SP1_INDEX, MM_SP1_PERSENT, MM_SP1_VALUE, MM_Passive_Effect_Index, MM_Passive_Effect_Value; public float MM_AT_SPEED, MM_MOVE_SPEED; }
	public class Rune { public int R_STAR, R_TYPE, R_GRADE, R_NAME, R_AB_INDEX, R_AB_DEFAULT; public float R_AB_UP; }
	public class Skin { public int B_STAR, B_TYPE, B_NAME, B_DAMAGE, B_SP_INDEX, B_SP_VALUE; public float B_RELOAD_TIME, B_CRI_PER, B_CRI_DAM, B_DOUBLE_PER; }
	public class SkinCollect { public int S_SCO_S1, S_SCO_S2, S_SCO_S3, S_SCO_S4, S_SCO_S5, S_SCO_S6, S_SCO_NAME_INT, S_SCO_SP_INDEX, S_SCO_SP_VALUE; }
	public class Tank { public int T_BUY_PRICE, T_SP_INDEX, T_SP_VAL, T_DAMAGE, T_RELOAD; }
	public class Magicshop { public int MGS_RARE, MGS_NUMB, PRICE_GEM, PRICE_GOLD; }
	public class Stage { public int STAGE_BG_MAP, STAGE_BG_WEATHER, STAGE_OBSTACLE, STAGE_BGM, STAGE_LV, STAGE_LV_B, STAGE_INDEX_B, STAGE_M1, STAGE_M2, STAGE_M3, STAGE_M4, STAGE_M5, STAGE_M6, STAGE_M7, STAGE_M8, STAGE_M9, STAGE_M10, STAGE_GETGOLD, STAGE_GETITEM, STAGE_GETBONE, STAGE_TAMING_INDEX, STAGE_TAMING_PER, STAGE_RUNE_MIN, STAGE_RUNE_MAX, STAGE_RUNE_PERSENT, STAGE_CRI_INDEX, STAGE_CRI_NUMB, STAGE_EGG_INDEX, STAGE_EGG_NUMB; }
	public class Text { public string TEXT; }

	public Dictionary<int, Mergemon> refMergemon;
	public Dictionary<int, Rune> refRune;
	public Dictionary<int, Skin> refSkin;
	public Dictionary<int, SkinCollect> refSkinCollect;
	public Dictionary<int, Tank> refTank;
	public Dictionary<int, Magicshop> refMagicshop;
	public Dictionary<int, Stage> refStage;
	public Dictionary<int, Stage> refAdv_0;
	public Dictionary<int, Stage> refAdv_1;
	public Dictionary<int, Stage> refAdv_2;
	public Dictionary<int, Stage> refAdv_4;
	Dictionary<int, Text> refLanguage;
	Dictionary<int, Text> refName;

	/// <summary>
	/// Scripts that read these tables in Start rely on Awake having run first.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
		refMergemon = Load<Mergemon>("Mergemon");
		refRune = Load<Rune>("Rune");
		refSkin = Load<Skin>("Skin");
		refSkinCollect = Load<SkinCollect>("SkinCollect");
		refTank = Load<Tank>("Tank");
		refMagicshop = Load<Magicshop>("Magicshop");
		refStage = Load<Stage>("Stage");
		refAdv_0 = Load<Stage>("Adv_0");
		refAdv_1 = Load<Stage>("Adv_1");
		refAdv_2 = Load<Stage>("Adv_2");
		refAdv_4 = Load<Stage>("Adv_4");
		refLanguage = Load<Text>("Language");
		refName = Load<Text>("Name");
	}

	/// <summary>
	/// The dictionary indexer throws KeyNotFoundException for an id the table lacks.
	/// </summary>
	public string GetLanguageData(int id_) { return refLanguage[id_].TEXT; }
	public string GetData_Name(int id_) { return refName[id_].TEXT; }

	// 한 줄이 한 행, 열 이름이 필드 이름. 마지막 열은 쉼표를 품어도 된다.
	static Dictionary<int, T> Load<T>(string file_) where T : new()
	{
		Dictionary<int, T> table_ = new Dictionary<int, T>();
		// Splitting on '\n' leaves a '\r' on CRLF lines; the Trim calls below remove it.
		string[] lines_ = Resources.Load<TextAsset>(file_).text.Split('\n');
		string[] head_ = lines_[0].Trim().Split(',');
		for (int i = 1; i < lines_.Length; i++)
		{
			if (lines_[i].Trim() == "") continue;
			// Limiting the split to the header count keeps commas in the last cell: with header
			// INDEX,TEXT, the line "5,Hello, world" gives "5" and "Hello, world".
			string[] cell_ = lines_[i].Trim().Split(new[] { ',' }, head_.Length);
			T row_ = new T();
			// Column 0 is only the key, so fields start at 1.
			for (int k = 1; k < head_.Length; k++)
			{
				FieldInfo field_ = typeof(T).GetField(head_[k]);
				// Invariant culture makes "1.5" parse the same on every system locale.
				field_.SetValue(row_, Convert.ChangeType(cell_[k], field_.FieldType, CultureInfo.InvariantCulture));
			}
			// A repeated index keeps the later row.
			table_[int.Parse(cell_[0])] = row_;
		}
		return table_;
	}
}
