using UnityEngine;
using MyButton;

/// <summary>
/// Horizontal item list. Whichever item's screen x falls within distance of centerPos becomes the
/// selection.
/// </summary>
public class ScrollContainer : MonoBehaviour {
	
	public Button m_next;
	
	[Range(0f, 1f)]
	public float m_minimunDrag;
	
	public Rect m_touchArea;
	
	public Transform m_default;
	public Transform[] m_objects;
	
	protected int m_selected;
	
	private Vector3 m_previousPointer;
	private Vector3 m_pointerDown;
	private Vector3 m_initialPosition;
	
	private bool m_dragging;
    
	public int SelectedIndex{
		get{
			return m_selected;
		}
		// The setter does not assign m_selected itself. It only calls DisplayObject(value).
		set{
			DisplayObject(value);
		}
	}
	
	//------------------------

	public Camera uicamera;
	public Transform scrollTf;
	public GameObject CenterOn;
    public UILabel nameLabel;
    public Button nextBtn;
	public Vector3 centerPos;//中心位置
	public float distance;//判定宽度
	public float itemWidth;//图片之间的宽度限制
	public int curIndex;//当前的索引
	public UIButton buyBtn;
	
	// Update is called once per frame
	void Update () {


		// Takes the first item inside centerPos.x ± distance and does not redisplay it if it is
		// already selected. Example: centerPos.x 480 and distance 40 accept screen x 440..520.
		for(int i =0 ; i <m_objects.Length ; i ++){
			Vector3 itempos =uicamera.WorldToScreenPoint( m_objects[i].position);
			if(itempos.x<= centerPos.x+distance&&itempos.x>=centerPos.x-distance){
                
                
				if(i == m_selected){	
					break;
				}

				curIndex = i;
				m_selected = i;
				DisplayObject(i);
				break;
			}
		}
	
	}
	
	
	void Start(){
		ContainerStart();
	}
	
	protected virtual void ContainerStart(){
		// CenterOn is zeroed before its screen point is read, so centerPos is its parent's origin
		// on screen.
		CenterOn.transform.localPosition = Vector3.zero;
		//计算中心点
		centerPos = uicamera.WorldToScreenPoint( CenterOn.transform.position);
		
		//reset scroll view container
		scrollTf.localPosition = Vector3.zero;
		curIndex = 0;
		m_selected = 0;
		DisplayObject(0);
        
		if(nextBtn!=null){
			nextBtn.btnclick+=NextClick;
		}
			
	}
	
	protected virtual void DisplayObject(int index){
		Debug.Log (index + "== index");
	}
	
	private void DisplayObject(Transform t){
		if(t!=null){
			for(int i = 0 ; i < m_objects.Length ; i ++){
				if(m_objects[i] == t){
					DisplayObject(i);
				}
			}
		}
	}

	/// <summary>
	/// Springs the panel to the next item, wrapping from the last item to the first; Update then
	/// selects it.
	/// </summary>
	private void NextClick(MyButton.Button button , Vector3 pointer){
		if(m_selected + 1 >= m_objects.Length){
			SpringTo(0);
		}
		else {
			SpringTo (m_selected + 1);
		}
	}

	/// <summary>
	/// Springs the panel so item curIndex+1 sits at the origin, or back to x 0 from the last item.
	/// Example: itemWidth 200 and curIndex 1 target x -400.
	/// </summary>
	private void NextClick(GameObject go){
		if(curIndex>=m_objects.Length-1){
			SpringPanel.Begin(scrollTf.gameObject, new Vector3(0f,0f,0f), 8f );	
		}else{
		SpringPanel.Begin(scrollTf.gameObject, new Vector3((-(curIndex+1)*itemWidth),0f,0f), 8f );
		}
	}
	
	/// <summary>
	/// Springs the panel so item index sits at the origin; Update then selects it.
	/// </summary>
	private void SpringTo(int index){
		SpringPanel.Begin(scrollTf.gameObject, new Vector3(-index*itemWidth,0f,0f), 8f );
	}
	
	private void OnPointerDown(Vector3 position){
		
		// Normalised to 0..1 of the screen, the same space as m_touchArea.
		position.x /= Screen.width;
		position.y /= Screen.height;
	    
		if(m_touchArea.Contains(position)){
			m_pointerDown = position;
			m_previousPointer = m_pointerDown;
			m_dragging = true;
		}
	}
	
	private void OnPointerMove(Vector3 position){
		
		if(m_dragging){
			
			position.x /= Screen.width;
			position.y /= Screen.height;
			
			float offsetX = position.x - m_previousPointer.x;
			
			float x = transform.position.x;
			x += offsetX;
				
			Vector3 pos = transform.position;
			pos.x = x;
			transform.position = pos;
			
			m_previousPointer = position;
		}
		
		
	}
	
	private void OnPointerUp(Vector3 position){
		if(m_dragging){
			
			// A positive dist means an overall leftward drag, which centres the next item. A
			// rightward drag centres the previous item, and both wrap. Example: m_minimunDrag 0.1
			// needs a tenth of the screen width, and shorter drags keep the current item.
			float dist = m_pointerDown.x - m_previousPointer.x;
			
			if(dist >= m_minimunDrag){
				
				if(m_selected + 1 >= m_objects.Length){
					SpringTo(0);
				}
				else SpringTo ( m_selected + 1);
			}
			else if (dist <= -m_minimunDrag){
				
				if(m_selected - 1 < 0){
					SpringTo(m_objects.Length - 1);
				}
				else SpringTo (m_selected - 1);
			}
			else DisplayObject (m_selected);
			
			m_dragging = false;
		}
		
	}
}
