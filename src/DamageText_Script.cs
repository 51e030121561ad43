/*
 * Writes an integer damage value into the TextMesh label as text.
 */
using UnityEngine;

public class DamageText_Script : MonoBehaviour {

    public TextMesh Label_DamageTextLabel;

    void SetTextData(int Damage_int)
    {
        Label_DamageTextLabel.text = "" + Damage_int;
    }
}
