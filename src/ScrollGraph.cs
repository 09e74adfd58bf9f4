/*
 * Scrolls the main texture vertically by offsetAmount each fixed step, so the graph appears to
 * move.
 */
using UnityEngine;

[System.Serializable]
public class ScrollGraph : MonoBehaviour
{
	public float offsetY;
	public float offsetAmount = 0.994f;
	
	public virtual  void FixedUpdate (){
	offsetY += offsetAmount;
	
	Vector2 val = new Vector2( 0.0f, offsetY);
	renderer.material.SetTextureOffset("_MainTex", val);

	
	
	}
}
