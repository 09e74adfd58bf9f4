/*
 * Runs per-scene setup on start, chosen by the scene string set in the inspector. It then gives
 * the listed objects rising render queue values so they draw in array order.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class InitScene : MonoBehaviour
{
 public string scene;
 public GameObject[] renderQueueOrder;
 public virtual void Start()
 {
  switch (scene)
  {
   case "room1":
    GameObject.Find("peep1").renderer.material.renderQueue = 6900;
    GameObject.Find("peep2").renderer.material.renderQueue = 6901;
    break;
   case "fireescape1":
    if (GameObject.Find("MusicTracks"))
     (GameObject.Find("MusicTracks").GetComponent("MusicManager")).SendMessage("PlayTrack3");
    break;
   case "fireescape2":
    if (GameObject.Find("MusicTracks"))
     (GameObject.Find("MusicTracks").GetComponent("MusicManager")).SendMessage("PlayTrack2");
    break;
   case "menu":
    Time.timeScale = 1;
    break;
  }
  // Null entries are skipped without using up a number, so with [a, null, b] a gets 7001 and b
  // gets 7002.
  int queue = 7001;
  for (int i = 0; (i < renderQueueOrder.Length); i++)
  {
   if (renderQueueOrder[i] != null)
   {
    renderQueueOrder[i].renderer.material.renderQueue = queue;
    queue++;
   }
  }
 }
 public virtual void Main()
 {
 }
}
