/*
 * Holds three music sources found by name in Start and switches between them by crossfading, so
 * the chosen track fades to full volume while the other two fade to silence. Tracks are picked by
 * the PlayTrack methods, which other scripts reach through SendMessage, or by the number keys 1 to
 * 3, while the keys q, w and e load scenes directly.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MusicManager : MonoBehaviour
{
 private GameObject music1;
 private GameObject music2;
 private GameObject music3;
 public virtual void Start()
 {
  music1 = GameObject.Find("Music1");
  music2 = GameObject.Find("Music2");
  music3 = GameObject.Find("Music3");
 }
 /// <summary>
 /// a1 is raised to volume 1 while a2 and a3 go to 0, all over duration seconds, so the argument
 /// order decides which track plays.
 /// </summary>
 public virtual void CrossFade(GameObject a1, GameObject a2, GameObject a3, float duration)
 {
  float storedVolume = a1.audio.volume;
  Hashtable a1Args = new Hash();
  a1Args.Add("volume", 1f);
  a1Args.Add("time", duration);
  iTween.AudioTo(a1, a1Args);
  Hashtable a2Args = new Hash();
  a2Args.Add("volume", 0f);
  a2Args.Add("time", duration);
  iTween.AudioTo(a2, a2Args);
  Hashtable a3Args = new Hash();
  a3Args.Add("volume", 0f);
  a3Args.Add("time", duration);
  iTween.AudioTo(a3, a3Args);
 }
 public virtual void Update()
 {
  if (Input.GetKeyUp("q"))
  {
   Application.LoadLevel("fireescape1");
  }
  if (Input.GetKeyUp("w"))
  {
   Application.LoadLevel("fireescape2");
  }
  if (Input.GetKeyUp("e"))
  {
   Application.LoadLevel("alley1");
  }
  if (Input.GetKeyUp("1"))
  {
   CrossFade(music1, music2, music3, 2);
  }
  if (Input.GetKeyUp("2"))
  {
   CrossFade(music2, music1, music3, 2);
  }
  if (Input.GetKeyUp("3"))
  {
   CrossFade(music3, music1, music2, 2);
  }
 }
 public virtual void PlayTrack1()
 {
  CrossFade(music1, music2, music3, 2);
 }
 public virtual void PlayTrack2()
 {
  CrossFade(music2, music1, music3, 2);
 }
 public virtual void PlayTrack3()
 {
  CrossFade(music3, music1, music2, 2);
 }
 public virtual void PlayAll()
 {
  music1.audio.Play();
  music2.audio.Play();
  music3.audio.Play();
 }
 public virtual void StopAll()
 {
  music1.audio.Stop();
  music2.audio.Stop();
  music3.audio.Stop();
 }
 public virtual void Main()
 {
 }
}
