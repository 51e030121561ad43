/*
 * Fills the event label at start with the NOTICE1 preference string, which is empty if unset.
 */
using UnityEngine;

public class Lobby_Event : MonoBehaviour
{
    public UILabel Label_Event;
    int EventNum;
    void Start()
    {
        CheckUI();
    }
    void CheckUI()
    {
        Label_Event.text = "" + PlayerPrefs.GetString("NOTICE1");
    }
}
