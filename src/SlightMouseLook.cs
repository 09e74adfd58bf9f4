/*
 * Turns the camera slightly left or right to follow the mouse's horizontal position. Update maps
 * the cursor's fraction across the screen to a yaw offset and adds it to a rest angle, which
 * SetRestY sets. Start also sets a custom cursor texture.
 */
using UnityEngine;

[System.Serializable]
public class SlightMouseLook : MonoBehaviour
{

    public Vector2 mouse_pos;
    public float camera_rest_x;
    public float camera_rest_y;
    public float camera_rest_z;

    public float minLeft = -10;
    public float minRight = 10;
    public  int HorizontalDivider = 180;
	public Texture2D cursorTextureLook;
    public CursorMode cursorMode = CursorMode.Auto;
    public Vector2 hotSpot = new Vector2(0.5f,0.5f);

	public float aspectR;
	public Control control;
	
	public float percentAcross;
	public float allowedRange;
	public float rotationModify;
	
	public virtual void Start()
	{
		control = (Control)GameObject.Find("Control").GetComponent(typeof(Control));
		Cursor.SetCursor(cursorTextureLook, Vector2.zero, cursorMode);
		
	}


	public virtual void Update()
	{
		mouse_pos = Input.mousePosition; // Get mouse position
		float currentPos = 1.0f * mouse_pos.x;
		float windowWidth = 1.0f * Screen.width;


		// A cursor outside the window leaves the rotation as it was.
		if(currentPos >=0 && currentPos <= windowWidth){
			percentAcross = currentPos/windowWidth;
		
				// Narrower windows get a wider range: at 16:9, aspectR is about 0.78 and
				// allowedRange about 7.7 degrees.
				aspectR = (1.0f*Screen.width)/(1.0f*Screen.height) - 1;
				allowedRange = 6/aspectR;
		
				// Centres the offset: the left edge gives -allowedRange/2, the right edge
				// +allowedRange/2, and the middle zero.
				rotationModify = allowedRange*(percentAcross)-allowedRange/2;
		
		
		// Subtracts 180 from the rest angle, so a rest of 180 gives a yaw equal to the offset
		// alone.
		float finalY = (camera_rest_y - 180) + rotationModify;
		
		
	transform.eulerAngles = new Vector3(transform.rotation.x,(finalY),camera_rest_z);
		}
		
	}
	
	
	public virtual  void SetRestY (float val){
		camera_rest_y = val;
	}
	
}
