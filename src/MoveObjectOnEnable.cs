/*
 * On enable, after a 0.01 s Invoke delay, sets local position to (moveTo, 0).
 */
using UnityEngine;

public class MoveObjectOnEnable : MonoBehaviour {

    public float moveTo;

    private void OnEnable() {
        Invoke("MovePanel", 0.01f);
    }

    private void MovePanel() {
        transform.localPosition = new Vector2(moveTo, 0);
    }
}
