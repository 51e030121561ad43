// Each scene's objects and the inspector values the scene would hold; what is not set here is filled
// by the engine stand-in the way an unedited scene of blank placeholders would be.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("0_Logo", Logo);
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>The persistent managers in script-execution order, then the title that leads on.</summary>
	static void Logo()
	{
		Add<DataManager>("DataManager").ThisScene = "0_Logo";
		Add<DataTableManager>("DataTableManager");
		// Sets its instance in Start: it comes before every script whose Start reads it.
		Add<DataBaseScript>("DataBaseScript");
		Add<FontManager>("FontManager");
		loading_tofirst title = Add<loading_tofirst>("Loading");
		title.NextScene = "Gameplay";
		title.Time_Next = 2;
		Check_Reset_User ban = Add<Check_Reset_User>("Check_Reset_User");
		ban.BAN_USER = new string[0];
		ban.BAN_USER_OUT = new string[0];
	}
}
