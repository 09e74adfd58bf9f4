/*
 * Start waits wait seconds and then calls Go, which tweens this object to location over 25
 * seconds; Go can also be called directly.
 */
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
  Hashtable moveArgs = new Hash();
  moveArgs.Add("position", location);
  moveArgs.Add("time", 25);
  iTween.MoveTo(this.gameObject, moveArgs);
 }
 public virtual void Main()
 {
 }
}
