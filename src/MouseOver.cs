/*
 * Shows hover text and a highlight cursor while the pointer is over this object's collider, and
 * restores a blank text and the basic cursor on exit. The text goes into the shared Control
 * component, which Start finds by name, so Start must run before any hover event.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MouseOver : MonoBehaviour
{
 public string MouseOverText;
 public GameObject ComicText;
 public Texture2D cursorTextureLook;
 public Texture2D cursorTextureLookOver;
 public Control control;
 public Vector2 hotSpot;
 public MouseOver()
 {
  MouseOverText = System.String.Empty;
  hotSpot = new Vector2(0, 0);
 }
 public virtual void Start()
 {
  control = ((Control) (GameObject.Find("Control").GetComponent(typeof(Control))));
  cursorTextureLook = ((Texture2D) (Resources.Load("cursor_basic")));
  cursorTextureLookOver = ((Texture2D) (Resources.Load("cursor_basic_over")));
  ComicText = GameObject.Find("ComicText");
  if (!SystemInfo.operatingSystem.Contains("Linux"))
  {
   Cursor.SetCursor(cursorTextureLook, Vector2.zero, CursorMode.ForceSoftware);
  }
 }
 public virtual void OnMouseOver()
 {
  control.mouseOverText = MouseOverText;
  if (!SystemInfo.operatingSystem.Contains("Linux"))
  {
   Cursor.SetCursor(cursorTextureLookOver, hotSpot, CursorMode.ForceSoftware);
  }
 }
 public virtual void OnMouseExit()
 {
  // Exit writes a single space, not this object's text, into the shared field.
  control.mouseOverText = " ";
  if (!SystemInfo.operatingSystem.Contains("Linux"))
  {
   Cursor.SetCursor(cursorTextureLook, hotSpot, CursorMode.ForceSoftware);
  }
 }
 public virtual void Main()
 {
 }
}
