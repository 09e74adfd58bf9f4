/*
 * Handles a click released over this object: ClickType 0 resets the chat on the shared Control,
 * ClickType 1 records this object on Objects and examines it by name, and other values do nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ObjectClick : MonoBehaviour
{
 public int ClickType;
 public Control control;
 public Objects objects;
 public string strNode;
 public virtual void Start()
 {
  control = ((Control) (GameObject.Find("Control").GetComponent(typeof(Control))));
  objects = ((Objects) (GameObject.Find("Objects").GetComponent(typeof(Objects))));
 }
 public virtual void OnMouseUpAsButton()
 {
  if (ClickType == 0)
  {
   control.ResetChat();
  }
  if (ClickType == 1)
  {
   objects.ItemClicked = this.gameObject;
   objects.Examine(this.gameObject.name);
  }
 }
 public virtual void Main()
 {
 }
}
