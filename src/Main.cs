/*
 * Keeps one persistent instance that registers pointer input and counts game sessions, then loads
 * the "Menu Home" scene after a short wait or when the load ad closes.
 */
using System.Collections;
using AlbeTix.IxviRo;
using UnityEngine;

public class Main : MonoBehaviour, IBXListener {

    private static Main s_instance;

    private void Awake() {
        if (s_instance == null) {
            s_instance = this;
            DontDestroyOnLoad(gameObject);
            Initialize();
        }
        else {
            // Only this component is destroyed on a duplicate; its GameObject stays.
            Destroy(this);
        }
    }

    // Use this for initialization
    void Start() {
            StartCoroutine(NotifyAdsLoaded(5));
    }

    private void Facebook_InitComplete() {

    }

    private void Initialize() {
        gameObject.AddComponent<PointerInput>();
        // Runs once per launch, because only the first instance reaches Initialize and it survives
        // scene loads.
        Configuration.GetInstance().GameSessionCount++;
    }

    private IEnumerator NotifyAdsLoaded(float delay) {
        yield return new WaitForSeconds(3);

        Application.LoadLevel("Menu Home");

        yield return null;
    }

    public void onAdExitClosed() {
        
    }

    public void onAdLoadClosed() {
        Application.LoadLevel("Menu Home");
    }

    public void onAdLoseClosed() {
        
    }

    public void onAdRewardedClosed() {
        
    }

    public void onAdWinClosed() {
        
    }

    void OnDestroy() {
    }
}
