/*
 * GoCar moves this object along the MovePath transforms over 60 seconds while rotating it to 110
 * degrees on x over 30 seconds, and both tweens start together.
 */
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
  Hashtable moveArgs = new Hash();
  moveArgs.Add("path", MovePath);
  moveArgs.Add("time", 60);
  iTween.MoveTo(this.gameObject, moveArgs);
  Hashtable rotateArgs = new Hash();
  rotateArgs.Add("x", 110);
  rotateArgs.Add("time", 30);
  iTween.RotateTo(this.gameObject, rotateArgs);
 }
 public virtual void Update()
 {
 }
 public virtual void Main()
 {
 }
}
