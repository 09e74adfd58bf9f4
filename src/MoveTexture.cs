/*
 * Each frame adds 0.9999 to the main texture's x offset; on a repeating texture that equals a
 * shift of -0.0001 of a tile per frame.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MoveTexture : MonoBehaviour
{
 public float framesPerSecond;
 public float offsetX;
 public MoveTexture()
 {
  framesPerSecond = 20;
 }
 public virtual void Start()
 {
 }
 public virtual void Update()
 {
  offsetX += 0.9999f;
  Vector2 vector = new Vector2(offsetX, 0);
  this.renderer.material.SetTextureOffset("_MainTex", vector);
 }
 public virtual void Main()
 {
 }
}
