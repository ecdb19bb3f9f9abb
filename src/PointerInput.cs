using UnityEngine;

/// <summary>
/// Turns the mouse button and touches into OnPointerDown, OnPointerMove and OnPointerUp messages,
/// with the pointer's screen position, for every active object. Touches win over the mouse in a
/// frame that has both. Kept across levels; a second one destroys itself.
/// </summary>
public class PointerInput : MonoBehaviour {

    private static PointerInput s_instance;

    private void Awake() {
        if (s_instance == null) {
            s_instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else {
            Destroy(this);
        }
    }

    void Update() {
        if (Input.touchCount > 0) {
            foreach (Touch touch in Input.touches) {
                Vector3 position = new Vector3(touch.position.x, touch.position.y, 0f);
                if (touch.phase == TouchPhase.Began)
                    Send("OnPointerDown", position);
                else if (touch.phase == TouchPhase.Moved)
                    Send("OnPointerMove", position);
                else if (touch.phase == TouchPhase.Ended)
                    Send("OnPointerUp", position);
            }
        }
        else if (Input.GetMouseButtonDown(0)) {
            Send("OnPointerDown", Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0)) {
            Send("OnPointerUp", Input.mousePosition);
        }
        else if (Input.GetMouseButton(0)) {
            Send("OnPointerMove", Input.mousePosition);
        }
    }

    private void Send(string message, Vector3 position) {
        foreach (GameObject go in FindObjectsOfType<GameObject>()) {
            go.SendMessage(message, position, SendMessageOptions.DontRequireReceiver);
        }
    }
}
