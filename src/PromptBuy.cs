/*
 * Purchase popup exposing its m_product label through Product, so the code that spawns it can fill
 * in the text. It scales up from 0.1 over one second with an elastic ease. A touch that begins
 * after that second destroys it, and earlier touches are ignored.
 */
using UnityEngine;

public class PromptBuy : MonoBehaviour
{
    [SerializeField] private GUIText m_product;

    public GUIText Product
    {
        get
        {
            return m_product;
        }
    }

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
        // Finished is called by name through Invoke, so renaming the method would leave the popup
        // undismissable.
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
