/*
 * Fades the camera in from full cover over five seconds and raises the volume of the object named
 * Music to 1 over four seconds.
 */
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
  Hashtable fadeArgs = new Hash();
  fadeArgs.Add("volume", 1f);
  fadeArgs.Add("time", 4f);
  iTween.AudioTo(music1, fadeArgs);
 }
 public virtual void Main()
 {
 }
}
