using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MenuMusic : MonoBehaviour
{
 private GameObject music1;
 public virtual void Start()
 {
  iTween.CameraFadeAdd();
  iTween.CameraFadeFrom(1f, 5f);
  music1 = GameObject.Find("Music");
  GameObject o = music1;
  Hashtable t = (Hashtable) new Hash();
  t.Add("volume", 1f);
  t.Add("time", 4f);
  iTween.AudioTo(o, t);
 }
 public virtual void Main()
 {
 }
}
