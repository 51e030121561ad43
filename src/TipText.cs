/*
 * Shows one random tip at start. Random.Range excludes its upper bound, so entries 110 through 114
 * can appear.
 */
using UnityEngine;

public class TipText : MonoBehaviour {

    public UILabel Label_TipText;
    public int TipTextNumber;
    void Start()
    {
        int TipNumb = 0;

        TipNumb = Random.Range(110,115);
        Label_TipText.text = DataTableManager.Instance.GetLanguageData(TipNumb);


    }


}
