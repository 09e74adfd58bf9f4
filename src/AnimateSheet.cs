using UnityEngine;

[System.Serializable]
public class AnimateSheet : MonoBehaviour {
	
	public int uvAnimationTileX = 2;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 20f;
	
	
	virtual public void  Start (){
	
	}
	virtual public void  Update (){
		// Both tile counts must be positive, or the modulo below divides by zero.
		int index = Mathf.FloorToInt (Time.time * framesPerSecond);
		// repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		// With the defaults of 2x1 tiles at 20 fps, at 0.15 s the index is 3 % 2 = 1, giving
		// offset (0.5, 0).
		int vIndex = index / uvAnimationTileX;

		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);

		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);	
	}
}
