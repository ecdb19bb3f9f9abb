using UnityEngine;

namespace MyButton
{
    /// <summary>
    /// A clickable object. NGUI's click (the OnClick message on its GameObject) raises btnclick
    /// with the GameObject, then Click with the button and the pointer's screen position.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public delegate void ClickHandler(Button button, Vector3 pointer);

        public event ClickHandler Click;

        public delegate void ButtonClickDele(GameObject go);

        public ButtonClickDele btnclick;

        void OnClick()
        {
            if (btnclick != null)
                btnclick(gameObject);

            if (Click != null)
                Click(this, Input.mousePosition);
        }
    }
}
