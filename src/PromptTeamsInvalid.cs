/*
 * Popup that MenuTeams spawns when the selected teams fail validation, and whose existence
 * MenuTeams checks before spawning another. It scales up from 0.1 over one second and is destroyed
 * by the first touch that begins after that second.
 */
using UnityEngine;

public class PromptTeamsInvalid : MonoBehaviour
{
    private bool m_finished;

    private void Awake()
    {
        m_finished = false;
    }

    private void Finished()
    {
        m_finished = true;
    }

    private void OnPointerDown(Vector3 position)
    {
        if(m_finished)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("scale",
                                                new Vector3(0.1f, 0.1f, 0.1f),
                                                "time",
                                                1,
                                                "easetype",
                                                iTween.EaseType.easeOutElastic));
        // Finished is called by name through Invoke, so renaming the method would keep the popup
        // from closing.
        Invoke("Finished", 1.0f);
    }

    void Update()
    {
        // Only touch input is read. Each began-phase touch becomes a screen point with z 0.
        foreach(Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                Vector3 point = Vector3.zero;
                point.x = touch.position.x;
                point.y = touch.position.y;
                OnPointerDown(point);
            }
        }
    }
}
