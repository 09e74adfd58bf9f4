using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MovePastWindow : MonoBehaviour
{
 public Transform[] MovePath;
 public virtual void GoCar()
 {
  GameObject o = this.gameObject;
  Hashtable t = (Hashtable) new Hash();
  t.Add("path", MovePath);
  t.Add("time", 60);
  iTween.MoveTo(o, t);
  GameObject o1 = this.gameObject;
  Hashtable t1 = (Hashtable) new Hash();
  t1.Add("x", 110);
  t1.Add("time", 30);
  iTween.RotateTo(o1, t1);
 }
 public virtual void Update()
 {
 }
 public virtual void Main()
 {
 }
}
