using UnityEngine;

[System.Serializable]
public class CameraTilt : MonoBehaviour {
	
	public Vector2 mouse_pos;
	public float camera_rest_x;
	public float camera_rest_y;
	
	public float camera_rest_z;
	public Control control;
	
	public int VerticalDiv=14;
	public float percentAcross = 0;
	public float mouseposY;
	public int VerticalDivider= 120;
	
	// Start is called once before the first execution of Update after the MonoBehaviour is created
	virtual public void  Start (){
	control = (Control)GameObject.Find("Control").GetComponent( typeof(Control) );
	}
	
	// Update is called once per frame
	virtual public void  Update (){
		mouse_pos = Input.mousePosition; 
		// This flips screen y so that zero is the top edge of the window.
		mouseposY = 1* (Screen.height - mouse_pos.y);
		float windowHeight = (1*Screen.height);
		// While the cursor is outside the window, the last tilt stays in place.
		if (mouseposY >= 0 && mouseposY <= windowHeight)
		{
			// At the bottom edge percentAcross is 100 and vval is 100/14 ≈ 7.14, which halves to
			// about 3.57 degrees.
			percentAcross = mouseposY* 100 / windowHeight;
			float vval = percentAcross/VerticalDiv;
			
			// this line makes sure that the camera is not stuck against the middle when it is pointing forward
			vval -= vval/2;
			transform.localEulerAngles = new Vector3(vval,180,0);
		}
		
	}
}
