/*
 * Runs an ad-bubble board laid out on an orthographic camera's view: it spawns bubbles for ads,
 * docks them at a chosen edge or corner, and walls them in with colliders. Start finds the camera
 * and scales the board to it. It then builds four border colliders and a bounds rectangle, passes
 * the bounds to UnscaledPhysicsController, and starts the popup timer. GetNextAd asks
 * CrossPromotionManager for an ad, and onNextAdReady spawns a bubble outside the dock. DockBubble
 * then slides that bubble in on unscaled time, and _isDocking holds back further requests until it
 * finishes. Writing activeBubbleCount fades the background in or out, and Update redoes the layout
 * whenever the camera aspect changes. CurveInstance and DragInfo are plain holders for drag data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AlbeTix.IxviRo.CrossPromotion;

public class CrossPromotionController : MonoBehaviour {	
    /// <summary>
    /// Local scale given to each new bubble at spawn, relative to the board; bubbleFinalScale is
    /// handed to the bubble as its finalScale.
    /// </summary>
    [SerializeField]
    public float bubbleInitialScale;
    [SerializeField]
    public float bubbleFinalScale;
    /// <summary>
    /// If left unassigned, Start looks it up by cameraName and then falls back to scanning every
    /// camera in the scene.
    /// </summary>
    [SerializeField]
    private Camera _guiCamera;
    [SerializeField]
    private string cameraName;
    /// <summary>
    /// Picks the point of cameraBounds where bubbles dock and the outward direction returned by
    /// GetDockOffset.
    /// </summary>
    [SerializeField]
    private DockPosition dockPosition;
    /// <summary>
    /// Added as-is to the scaled unit direction in GetDockOffset, so it shifts spawn, dock and
    /// popup positions together.
    /// </summary>
    [SerializeField]
    private Vector3 dockOffset;
    /// <summary>
    /// Chooses between bubblePrefab and bubblePrefab2D, and between BoxCollider and BoxCollider2D
    /// on the borders.
    /// </summary>
    [SerializeField]
    private bool is3D = true;
    [SerializeField]
    private bool resetAdList = true;
    [SerializeField]
    private bool showPopup = true;
    /// <summary>
    /// Target alpha passed to BackgroundController.FadeIn when the first active bubble appears.
    /// </summary>
    [SerializeField]
    private float backgroundAlpha = 0.6f;
    [HideInInspector][SerializeField]
    private GameObject bubblePrefab;
    [HideInInspector][SerializeField]
    private GameObject bubblePrefab2D;
    [HideInInspector]
    private bool resetOnEnable = true;
    [HideInInspector][SerializeField]
    private TextMesh popUp;
    [HideInInspector][SerializeField]
    private GameObject background;
	private float _aspect;
    /// <summary>
    /// Built once in Start so every request passes the same callback to CrossPromotionManager.
    /// </summary>
    private CrossPromotionManager.GetNextAdDelegate getNextAdDelegate;
	private GameObject[] borders;
    /// <summary>
    /// True while DockBubble is running; GetNextAd and onNextAdReady do nothing while it is set.
    /// </summary>
    private bool _isDocking;
    /// <summary>
    /// Only the first bubble to finish docking gets an automatic OnClick.
    /// </summary>
    private bool _firstBubble;
    /// <summary>
    /// Most recently spawned bubble. It is marked undocked when a newer one arrives, and Update
    /// moves it while it is still docked.
    /// </summary>
    private BubbleController _lastBubble;
    private List<BubbleController> _activeBubbles;
    /// <summary>
    /// Visible camera rectangle, shifted and trimmed by boundOffset. It is used for dock positions
    /// and shared with UnscaledPhysicsController.
    /// </summary>
    private Bounds cameraBounds;
    private int _bubbleCount;
    private int _activeBubbleCount;
    /// <summary>
    /// Moves the bounds centre down by its value and cuts the height by twice its absolute value.
    /// With orthographicSize 5 and boundOffset 1, the bounds are 8 high, centred 1 below the
    /// camera.
    /// </summary>
    [SerializeField]
    private float boundOffset;
    private int lastFadeState;
    void OnEnable() {	
    }
	// Use this for initialization
	void Start () {
        //set defaults
        if(this._guiCamera == null ) {
            // A camera named cameraName takes priority over the fallback scan.
            GameObject cameraObj = GameObject.Find(this.cameraName);
            if(cameraObj != null) {
                this._guiCamera = cameraObj.GetComponent<Camera>();
            }
            // The loop assigns each camera in turn and stops at the first orthographic one; if
            // none is orthographic, the last camera in the array is kept.
            if(this._guiCamera == null ) {
                Camera[] cameras = GameObject.FindObjectsOfType<Camera>();
                foreach(Camera cam in cameras) {
                    this._guiCamera = cam;
                    if(cam.isOrthoGraphic) {
                        break;
                    }
                }
            }
        }
		_isDocking = false;
		_firstBubble = true;
        _aspect = this._guiCamera.aspect;
        this._bubbleCount = 0;
        // Set through the property so UpdateBackground runs, which means background must already
        // be assigned at this point.
        this.activeBubbleCount = 0;
        this._activeBubbles = new List<BubbleController>();
        //re-scale board
        Vector3 scale = (Vector3.one) * (this._guiCamera.orthographicSize / 5);
		scale.x /= transform.lossyScale.x;
		scale.y /= transform.lossyScale.y;
		scale.z /= transform.lossyScale.z;
		transform.localScale = scale;
        // Order matters: borders must exist before AdjustBorders, CreateCameraBounds must come
        // before AdjustCameraBounds publishes the bounds, and AdjustDocks needs the final bounds.
        this.SpawnBorders();
        this.AdjustBorders();
        this.CreateCameraBounds();
        this.AdjustCameraBounds();
        this.getNextAdDelegate = new CrossPromotionManager.GetNextAdDelegate(this.onNextAdReady);
        this.StartCoroutine(this.GetFirstAd());
        // Initialised after AdjustCameraBounds has given the controller its cameraBounds.
        UnscaledPhysicsController.instance.Init();
        this.GetComponentInChildren<AdBubbleUIController>().Init();
        // Calls CheckPopup every 2 seconds of unscaled time for as long as this object runs
        // coroutines.
        this.StartCoroutine(this.CheckPopupRoutine(2f));
        this.AdjustDocks();
	}

	void Update () {
		// Exact float comparison, so any change in aspect triggers a full relayout of borders,
		// bounds and popup.
		if(_aspect != _guiCamera.aspect) {
            this.AdjustBorders();
            this.AdjustCameraBounds();
            // The dock point moves with the bounds, so a bubble still sitting in the dock is
            // snapped to the new point.
            if(_lastBubble != null && _lastBubble.docked)
    			_lastBubble.transform.localPosition = transform.InverseTransformPoint(this.GetDockPosition());
			_aspect = _guiCamera.aspect;
            this.AdjustDocks();
		}
	}
    IEnumerator GetFirstAd()
    {
        yield return null;
    }
    /// <summary>
    /// Requests made while a bubble is docking are dropped, not queued.
    /// </summary>
    public void GetNextAd() {
        if(!_isDocking) {
            CrossPromotionManager.GetInstance().GetNextAd(this.getNextAdDelegate);
        }
    }
    /// <summary>
    /// Waits on unscaled time, so a Time.timeScale of zero does not stall it, then invokes the
    /// method named GetNextAd by name.
    /// </summary>
    public void GetNextAd(float time) {
        StartCoroutine(WaitRealSeconds(time, "GetNextAd"));
    }
    /// <summary>
    /// `this != null` uses Unity's overloaded equality, so a callback arriving after this component
    /// is destroyed is skipped.
    /// </summary>
    void onNextAdReady(CrossPromotionAd theAd){ 
        if(!_isDocking && this != null) {
            // Clears the old bubble's docked flag so Update stops pinning it to the dock.
            if(this._lastBubble != null && this._lastBubble.docked)
                this._lastBubble.docked = false;
            GameObject bubbleObj;
            if (this.is3D) {
                // Spawns at dock + 2·offset, outside the dock. For TopRight with lossyScale.y 1
                // and zero dockOffset, the dock is corner−(0.5,0.5) and the spawn point is
                // corner+(1.5,1.5).
                bubbleObj = Instantiate(bubblePrefab, this.GetDockPosition() + GetDockOffset() * 2, Quaternion.identity) as GameObject;
            }
            else {
                bubbleObj = Instantiate(bubblePrefab2D, this.GetDockPosition() + GetDockOffset() * 2, Quaternion.identity) as GameObject;
            }
            // Parented before scaling, so bubbleInitialScale is measured in board space.
            bubbleObj.transform.parent = this.transform;
            bubbleObj.transform.localScale = Vector3.one * this.bubbleInitialScale;
            // Gives the bubble and all its children the board's layer so the same camera renders
            // them.
            this.SetLayer(bubbleObj.transform, gameObject.layer);
			BubbleController bubble = bubbleObj.GetComponent<BubbleController>();
            bubble.adSprite = theAd.sprite;
            bubble.url = theAd.url;
			bubble.docked = true;
			bubble._rotate = false;
            bubble.finalScale = this.bubbleFinalScale;
            Animator anim = bubble.GetComponent<Animator>();
            anim.SetInteger("state", 0);
            // The target is dock − 0.35·offset, slightly inward; continuing the example above,
            // corner−(0.85,0.85).
            StartCoroutine(DockBubble(bubbleObj.transform, GetDockPosition() - GetDockOffset() * 0.35f, 1.0f));
			_lastBubble = bubble;
        }
    }
    /// <summary>
    /// Depth-first recursion over the whole child hierarchy.
    /// </summary>
    void SetLayer(Transform root, int layer) {
        root.gameObject.layer = layer;
        foreach(Transform child in root)
            SetLayer(child, layer);
    }
    /// <summary>
    /// Each decrement goes through the property, so the background fades once the count reaches
    /// zero. The list is cleared after the loop because changing it inside foreach would throw.
    /// </summary>
    public void OnBackgroundTouch() {
        foreach(BubbleController bubble in this._activeBubbles) {
            bubble.FadeDestroy(1f);
            this.activeBubbleCount--;
        }
        this._activeBubbles.Clear();
    }
    /// <summary>
    /// The collider is disabled only at the end of the frame rather than at once.
    /// </summary>
    public void OnBackgroundRelease() {
        this.StartCoroutine(DisableBackgroundCollider());
    }
    /// <summary>
    /// A count of zero or less fades an active background out; a positive count enables the
    /// collider and then fades an inactive background in.
    /// </summary>
    void UpdateBackground() {
        if( _activeBubbleCount <= 0) {
            if(background.GetComponent<BackgroundController>().isActive)
                background.GetComponent<BackgroundController>().FadeOut(1f);
        }
        else {
            if(!background.GetComponent<BackgroundController>().isActive) {
                background.collider.enabled = true;
                background.GetComponent<BackgroundController>().FadeIn(1f, this.backgroundAlpha);
            }
        }
    }
    IEnumerator DisableBackgroundCollider() {
        yield return new WaitForEndOfFrame();
        background.collider.enabled = false;
    }
    /// <summary>
    /// Lerps in local space from the spawn point to finalPosition over `time` seconds of unscaled
    /// time. It stops early if the bubble is destroyed, and always clears _isDocking at the end.
    /// </summary>
    IEnumerator DockBubble(Transform bubble, Vector3 finalPosition, float time)
    {
        float elapsedTime = 0f;
        float percent = 0f;
        this._isDocking = true;

        Vector3 startPosition = bubble.localPosition;
        Vector3 endPosition = transform.InverseTransformPoint(finalPosition);
        while (percent < 1f && bubble != null)
        {
            elapsedTime += Time.unscaledDeltaTime;
            // Clamping makes the last frame land exactly on endPosition.
            percent = Mathf.Clamp01(elapsedTime / time);
            bubble.localPosition = Vector3.Lerp(startPosition, endPosition, percent);
            yield return null;
        }
        // Only the first bubble to finish docking is clicked automatically.
        if(this._firstBubble && bubble != null) {
            this._firstBubble = false;
            bubble.GetComponent<AdBubbleEventHandler>().OnClick();
        }

        this._isDocking = false;
    }
    /// <summary>
    /// Counts unscaledDeltaTime so timeScale does not affect the wait; an empty name means nothing
    /// is invoked.
    /// </summary>
    IEnumerator WaitRealSeconds(float seconds, string invokeOnFinish = "") {
        float elapsedTime = 0;
        while (elapsedTime < seconds)
        {
            elapsedTime += Time.unscaledDeltaTime;
            yield return null;
        }
        if(invokeOnFinish != string.Empty)
            Invoke(invokeOnFinish, 0f);
    }
    /// <summary>
    /// Each call makes a new "Borders" parent with four children, each carrying a box collider and
    /// an UnscaledPhysicsObject. AdjustBorders relies on the index order Left, Up, Right, Down.
    /// </summary>
    private void SpawnBorders() {
        GameObject parent = new GameObject();
        parent.name = "Borders";
        parent.transform.parent = this.transform;
        parent.transform.localPosition = Vector3.zero;
        if(borders != null) {
            foreach(GameObject border in borders) {
                Destroy(border);
            }
        }
        borders = new GameObject[4];
        for(int i = 0; i < 4; i++) {
            borders[i] = new GameObject();
            borders[i].transform.parent = parent.transform;
            if(is3D)
                borders[i].AddComponent<BoxCollider>();
            else
                borders[i].AddComponent<BoxCollider2D>();
            borders[i].AddComponent<UnscaledPhysicsObject>().Is3D = this.is3D;
        }
        borders[0].name = "Left";
        borders[1].name = "Up";
        borders[2].name = "Right";
        borders[3].name = "Down";
    }
    
    /// <summary>
    /// Each border is a box the size of the visible area, placed just outside one edge so its inner
    /// face touches that edge. With orthographicSize 5, aspect 1.6 and boundOffset 0, width is 8,
    /// height is 5, each box is 16×10, and the left box centre sits 16 left of the board.
    /// </summary>
    private void AdjustBorders() {
		float width 	= _guiCamera.orthographicSize * _guiCamera.aspect;
		float height 	= _guiCamera.orthographicSize - Mathf.Abs(this.boundOffset);
        Vector3 boundScale = Vector3.one;
        boundScale.x = width * 2;
        boundScale.y = height * 2;
        for(int i = 0; i < 4; i++) {
            Transform parent = borders[i].transform.parent;
            // Setting the scale while the border has no parent makes localScale equal world scale;
            // reparenting keeps that world scale.
            borders[i].transform.parent = null;
            borders[i].transform.localScale = boundScale;
            borders[i].transform.parent = parent;
        }
        Vector3 offset = transform.position - Vector3.up * this.boundOffset;
        // lossyScale is the box's world size, so half of it plus the half-width puts the inner
        // face on the edge.
        borders[0].transform.position = offset + Vector3.left * (borders[0].transform.lossyScale.x/2f + width);    	
        borders[1].transform.position = offset + Vector3.up * (borders[1].transform.lossyScale.y/2f + height);		
        borders[2].transform.position = offset + Vector3.right * (borders[2].transform.lossyScale.x/2f + width);		
        borders[3].transform.position = offset + Vector3.down * (borders[3].transform.lossyScale.y/2f + height);
	}
    /// <summary>
    /// The two-argument Vector3 gives the bounds zero depth; AdjustCameraBounds later sets the
    /// depth to 1. The background's local scale is half the view width and half the view height,
    /// divided by the board's world scale.
    /// </summary>
    void CreateCameraBounds() {
        Vector3 boundCenter = guiCamera.transform.position - Vector3.up * this.boundOffset;
        boundCenter.z = transform.position.z;
        this.cameraBounds = new Bounds(boundCenter, new Vector3(guiCamera.orthographicSize * guiCamera.aspect * 2f, guiCamera.orthographicSize * 2f - Mathf.Abs(this.boundOffset)* 2f));
        Vector3 bgScale = new Vector3(guiCamera.orthographicSize * guiCamera.aspect / transform.lossyScale.x, guiCamera.orthographicSize / transform.lossyScale.y, 1f);
        this.background.transform.localScale = bgScale;
    }
    /// <summary>
    /// Recomputes the same rectangle as CreateCameraBounds, with a depth of 1, and passes it to
    /// UnscaledPhysicsController so its copy stays current.
    /// </summary>
    void AdjustCameraBounds() {
        Vector3 boundCenter = guiCamera.transform.position - Vector3.up * this.boundOffset;
        boundCenter.z = transform.position.z;
        this.cameraBounds.center = boundCenter;
        this.cameraBounds.size = new Vector3(guiCamera.orthographicSize * guiCamera.aspect * 2f, guiCamera.orthographicSize * 2f - Mathf.Abs(this.boundOffset)* 2f, 1f);
        UnscaledPhysicsController.instance.cameraBounds = this.cameraBounds;
        Vector3 bgScale = new Vector3(guiCamera.orthographicSize * guiCamera.aspect / transform.lossyScale.x, guiCamera.orthographicSize / transform.lossyScale.y, 1f);
        this.background.transform.localScale = bgScale;
    }
    /// <summary>
    /// Places the popup at the dock point, one unit lower in z than the board.
    /// </summary>
    void AdjustDocks() {
        Vector3 dockPos = this.GetDockPosition();
        dockPos.z = transform.position.z - 1f;
        this.popUp.gameObject.transform.position = dockPos;
    }

    /// <summary>
    /// TopRight has no case in the switches below; it reaches the default branches, which produce
    /// the top-right corner and the up-right direction.
    /// </summary>
    enum DockPosition {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
    /// <summary>
    /// Takes the chosen corner or edge midpoint of cameraBounds at the board's z, then pulls it
    /// inward by half the dock offset. For TopRight with unit scale this is max−(0.5,0.5).
    /// </summary>
    Vector3 GetDockPosition() {
        Vector3 dockPos;
        switch(this.dockPosition) {
            case DockPosition.TopLeft:
                dockPos = new Vector3(cameraBounds.min.x, cameraBounds.max.y, transform.position.z);
                break;
            case DockPosition.TopCenter:
                dockPos = new Vector3(cameraBounds.center.x, cameraBounds.max.y, transform.position.z);
                break;
            case DockPosition.MiddleLeft:
                dockPos = new Vector3(cameraBounds.min.x, cameraBounds.center.y, transform.position.z);
                break;
            case DockPosition.MiddleRight:
                dockPos = new Vector3(cameraBounds.max.x, cameraBounds.center.y, transform.position.z);
                break;
            case DockPosition.BottomLeft:
                dockPos = new Vector3(cameraBounds.min.x, cameraBounds.min.y, transform.position.z);
                break;
            case DockPosition.BottomCenter:
                dockPos = new Vector3(cameraBounds.center.x, cameraBounds.min.y, transform.position.z);
                break;
            case DockPosition.BottomRight:
                dockPos = new Vector3(cameraBounds.max.x, cameraBounds.min.y, transform.position.z);
                break;
            default:
                dockPos = new Vector3(cameraBounds.max.x, cameraBounds.max.y, transform.position.z);
                break;
        }
        dockPos -= this.GetDockOffset() * 0.5f;
        return dockPos;
    }
    /// <summary>
    /// Outward direction for the dock: a unit axis for edges, or a diagonal of length √2 for
    /// corners. It is multiplied by lossyScale.y on every axis, and dockOffset is added.
    /// </summary>
    Vector3 GetDockOffset() {
        Vector3 offset;
        switch(dockPosition) {
            case DockPosition.TopLeft:
                offset = Vector3.up + Vector3.left;
                break;
            case DockPosition.TopCenter:
                offset = Vector3.up;
                break;
            case DockPosition.MiddleLeft:
                offset = Vector3.left;
                break;
            case DockPosition.MiddleRight:
                offset = Vector3.right;
                break;
            case DockPosition.BottomLeft:
                offset = Vector3.down + Vector3.left;
                break;
            case DockPosition.BottomCenter:
                offset = Vector3.down;
                break;
            case DockPosition.BottomRight:
                offset = Vector3.down + Vector3.right;
                break;
            default:
                offset = Vector3.up + Vector3.right;
                break;
        }
        return (offset * transform.lossyScale.y) + this.dockOffset;
    }

	/// <summary>
	/// Every write calls UpdateBackground, so changes to the count should go through this property
	/// for the background to follow.
	/// </summary>
	public int activeBubbleCount {
        get {
            return this._activeBubbleCount;
        }
        set {
            this._activeBubbleCount = value;
            this.UpdateBackground();
        }
    }

    /// <summary>
    /// Returns the list itself, so callers add to and remove from the same list that
    /// OnBackgroundTouch iterates and clears.
    /// </summary>
    public List<BubbleController> activeBubbles {
        get {
            return this._activeBubbles;
        }
        set {
            this._activeBubbles = value;
        }
    }
    
    public int bubbleCount {
        get{
            return this._bubbleCount;
        }
        set {
            _bubbleCount = value;
        }
    }
    
    public Camera guiCamera {
        get {
            return this._guiCamera;
        }
    }

    public bool Is3D {
        get {
            return this.is3D;
        }
    }
    /// <summary>
    /// Loops for the life of the coroutine. The timer resets to zero rather than keeping the
    /// overshoot, so calls come slightly more than checkTime apart.
    /// </summary>
    IEnumerator CheckPopupRoutine(float checkTime) {
        float elapsedTime = 0f;
        while(true) {
            elapsedTime += Time.unscaledDeltaTime;
            if(elapsedTime >= checkTime) {
                elapsedTime = 0;
                CheckPopup();
            }
            yield return null;
        }
    }
    public void CheckPopup() {
    }
}

/// <summary>
/// Holds a drag curve: world and relative direction, intensity, time, and start and end DragInfo
/// samples.
/// </summary>
internal class CurveInstance
{
    private Vector3 m_direction;
    private DragInfo m_final;
    private float m_intensity;
    private Vector3 m_relativeDirection;
    private DragInfo m_start;
    private float m_time;

    /// <summary>
    /// Leaves RelativeDirection at Vector3.zero and Start and Final null.
    /// </summary>
    public CurveInstance()
    {
        this.m_direction = Vector3.zero;
        this.m_intensity = 0f;
        this.m_time = 0f;
    }

    public CurveInstance(Vector3 direction, Vector3 relativeDirection, float intensity, float time, DragInfo start, DragInfo final)
    {
        this.m_relativeDirection = relativeDirection;
        this.m_direction = direction;
        this.m_intensity = intensity;
        this.m_time = time;
        this.m_start = start;
        this.m_final = final;
    }

    /// <summary>
    /// A shallow copy: DragInfo is a class, so the clone shares the same Start and Final objects.
    /// </summary>
    public virtual CurveInstance Clone()
    {
        return new CurveInstance(this.Direction, this.RelativeDirection, this.Intensity, this.Time, this.Start, this.Final);
    }

    public Vector3 Direction
    {
        get
        {
            return this.m_direction;
        }
        set
        {
            this.m_direction = value;
        }
    }

    public DragInfo Final
    {
        get
        {
            return this.m_final;
        }
        set
        {
            this.m_final = value;
        }
    }

    public float Intensity
    {
        get
        {
            return this.m_intensity;
        }
        set
        {
            this.m_intensity = value;
        }
    }

    public Vector3 RelativeDirection
    {
        get
        {
            return this.m_relativeDirection;
        }
        set
        {
            this.m_relativeDirection = value;
        }
    }

    public DragInfo Start
    {
        get
        {
            return this.m_start;
        }
        set
        {
            this.m_start = value;
        }
    }

    public float Time
    {
        get
        {
            return this.m_time;
        }
        set
        {
            this.m_time = value;
        }
    }
}

/// <summary>
/// One drag sample: screen and world position, a real time and an elapsed time, all mutable.
/// </summary>
public class DragInfo
{
    private float m_elapsedTime;
    private float m_realTime;
    private Vector3 m_screenPosition;
    private Vector3 m_worldPosition;

    /// <summary>
    /// The `time` argument is stored as RealTime.
    /// </summary>
    public DragInfo(Vector3 screenPosition, Vector3 worldPosition, float time, float elapsedTime)
    {
        this.m_worldPosition = worldPosition;
        this.m_screenPosition = screenPosition;
        this.m_realTime = time;
        this.m_elapsedTime = elapsedTime;
    }

    /// <summary>
    /// Vector3 `==` in Unity is tolerance-based, so positions that are nearly equal match, while
    /// the two times must be exactly equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        DragInfo drag = obj as DragInfo;
        if (drag == null)
        {
            return false;
        }
        return ((((this.m_screenPosition == drag.ScreenPosition) && (this.m_worldPosition == drag.WorldPosition)) && (this.m_elapsedTime == drag.ElapsedTime)) && (this.m_realTime == drag.RealTime));
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public float ElapsedTime
    {
        get
        {
            return this.m_elapsedTime;
        }
        set
        {
            this.m_elapsedTime = value;
        }
    }

    public float RealTime
    {
        get
        {
            return this.m_realTime;
        }
        set
        {
            this.m_realTime = value;
        }
    }

    public Vector3 ScreenPosition
    {
        get
        {
            return this.m_screenPosition;
        }
        set
        {
            this.m_screenPosition = value;
        }
    }

    public Vector3 WorldPosition
    {
        get
        {
            return this.m_worldPosition;
        }
        set
        {
            this.m_worldPosition = value;
        }
    }
}
