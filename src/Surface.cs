/*
 * Holds one shared scale from a reference design size to the current screen, as a scale-only
 * matrix. GetInstance falls back to a 960×640 size if no instance exists. Instance only takes
 * effect when it is called before that first GetInstance.
 */
using UnityEngine;

public class Surface {
	
	private Matrix4x4 m_matrix;
	private Vector3 m_scale;
	private Vector3 m_size;
	
	private static Surface s_instance;
	
	//======================
	
	public Surface (Vector3 size)
	{
		TransformMatrix (size);
	}

	
	public static Surface GetInstance( ){

		if(s_instance == null ){
			//设置为pc端界面大小
			s_instance = new Surface(new Vector3(960 , 640 , 0 ) );
		}
		return s_instance;
	}
	
	//instance from android - ios
	public static void Instance ( Vector3 size){

		if(s_instance == null){
			s_instance = new Surface(size);
		}
	}
	
	//----------------------------

	
	public virtual Matrix4x4 TransformMatrix(Vector3 size){
		
		m_size = size;
		
		// Example: on a 1920×1280 screen with the 960×640 size, the scale is (2, 2, 1).
		m_scale = new Vector3(Screen.width / size.x , Screen.height / size.y , 1f);
		
		m_matrix = Matrix4x4.TRS(Vector3.zero , Quaternion.AngleAxis(0f , Vector3.up), m_scale );
		
		return m_matrix;
	}
	
	public Matrix4x4 Matrix{
		get {
			return m_matrix;
		}
	}
	
	public Vector3 Scale{
		get {
			return m_scale;
		}
	}
	
	public Vector3 Size{
		get {
			return m_size;
		}
	}
}
