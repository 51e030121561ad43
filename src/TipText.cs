using UnityEngine;

public class TipText : MonoBehaviour {

    public UILabel Label_TipText;
    public int TipTextNumber;
    void Start()
    {
        int BestTip = 0;

        BestTip = Random.Range(110,115);
        Label_TipText.text = DataTableManager.Instance.GetLanguageData(BestTip);


    }


}
