/*
 * At start, picks the label font and the localized text for the stored language index, and wraps
 * table entry CSVNUM between FOR and BAC.
 */
using UnityEngine;

public class Set_Csv_Added : MonoBehaviour
{

   public string FOR;
   public string BAC;

    public int CSVNUM;

    // Use this for initialization
    void Start()
    {

        int LNUM = PlayerPrefs.GetInt("Language");

        this.GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[LNUM];

        this.GetComponent<UILabel>().text = FOR + DataTableManager.Instance.GetLanguageData(CSVNUM)+BAC;
        
    }


}
