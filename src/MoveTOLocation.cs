using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MoveTOLocation : MonoBehaviour
{
 public int wait;
 public Vector3 location;
 public virtual IEnumerator Start()
 {
  yield return new WaitForSeconds(wait);
  Go();
 }
 public virtual void Go()
 {
  GameObject o = this.gameObject;
  Hashtable t = (Hashtable) new Hash();
  t.Add("position", location);
  t.Add("time", 25);
  iTween.MoveTo(o, t);
 }
 public virtual void Main()
 {
 }
}
