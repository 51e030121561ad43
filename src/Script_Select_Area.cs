/*
 * Area selection screen that shows exactly one OB_SELECT_AREA panel and dims the go button while
 * area 0 is selected. Start also begins a one-second coroutine that loads 5_Loading_tolobby_move
 * whatever area is selected.
 */
using UnityEngine;
using System.Collections;

public class Script_Select_Area : MonoBehaviour {

    private int Now_Selected_Area;

    public UISprite Sprite_alpha_btn_go;
    public GameObject[] OB_SELECT_AREA = new GameObject[6];

    void Awake()
    {
        Now_Selected_Area = 0;
        SetUI_Area();
    }
	void Start () {
        FrameManager.instance.SetFrame();
        StartCoroutine("WaitNext");
	}

    IEnumerator WaitNext()
    {
        yield return new WaitForSeconds(1f);
        goscene();
    }

    void goscene()
    {
        Application.LoadLevel("5_Loading_tolobby_move");
    }

	void Update ()
    {
	
	}

    void Select_Area(int area_numb_)
    {
        Now_Selected_Area = area_numb_;
        SetUI_Area();
    }
    void SetUI_Area()
    {
        for (int i = 0; i < OB_SELECT_AREA.Length; i++)
        {
            OB_SELECT_AREA[i].SetActive(false);
        }
        // Every panel is hidden first so only the chosen one stays active; Now_Selected_Area must
        // be a valid index into the array.
        OB_SELECT_AREA[Now_Selected_Area].SetActive(true);
        if (Now_Selected_Area == 0)
        {
            Sprite_alpha_btn_go.alpha = 0.3f;
        }
        else
        {
            Sprite_alpha_btn_go.alpha = 1f;
        }
    }
    void togo_area()
    {
        // Area 0 leaves the button dimmed at 0.3 alpha and does nothing here; any other area sets
        // Now_Stage to 1, saves, then loads the move scene.
        if (Now_Selected_Area != 0)
        {
            // 해당 지역으로 넘어감
            DataManager.Instance.gameData.Now_Stage = 1;
            DataManager.Instance.SaveData();
            Application.LoadLevel("5_Loading_tolobby_move");
        }
    }
}
