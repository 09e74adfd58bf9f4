/*
 * Holds named boolean flags in a Hashtable for other scripts; setFlag overwrites any earlier value
 * for the same key.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class State : MonoBehaviour
{
	public Hashtable flags = new Hashtable();
	
	public virtual  void  Start (){
	}
	
	public virtual  void setFlag (string key, bool val){
		flags[key] = val;
	}
	
	
	/// <summary>
	/// Check hasFlag first: a missing key returns null, and unboxing null to bool throws.
	/// </summary>
	public virtual  bool getFlag (string key){
		return (bool)flags[key];
	}
	
	
	public virtual  bool hasFlag (string key){
		return flags.ContainsKey(key);
	}
}
