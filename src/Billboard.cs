/*
 * Turns the object to face the same way as the main camera. It does this once at start when
 * ONCE_BILL is set, and otherwise every frame.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {

    public bool ONCE_BILL;
    void Start()
    {
        if (ONCE_BILL == true)
        {
            billboarding();
        }
    }
	// Update is called once per frame
	void Update () {
        if (ONCE_BILL == false)
        {
            billboarding();
        }
	}
    void billboarding()
    {
        Vector3 v = Camera.main.transform.forward;
        this.transform.rotation = Quaternion.LookRotation(v);
    }
}
