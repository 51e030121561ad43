/*
 * Moves the object along its local right axis at Speed units per second while Move is true.
 */
using UnityEngine;

public class Trainer_Move : MonoBehaviour {

    public bool Move;
    public float Speed = 1;


    void Update () {
        if (Move)
        {
            transform.Translate(Vector2.right * Speed * Time.deltaTime);
        }
	}
}
