/*
 * Checks the radio code on click. It joins the numbers of knob1, knob2 and knob3 in that order,
 * and if they read 905 it sets the radioTuned flag on the State object. Any other code leaves the
 * flag as it was.
 */
using UnityEngine;

[System.Serializable]
public class RadioButton : MonoBehaviour
{
	public GameObject Knob1;
	public GameObject Knob2;
	public GameObject Knob3;
	public  State state;

	public virtual  void  Start (){
		Knob1 = GameObject.Find("knob1");
		Knob2 = GameObject.Find("knob2");
		Knob3 = GameObject.Find("knob3");
		state = (State)GameObject.Find("State").GetComponent(typeof(State));
	}
	
	public virtual  void OnMouseUpAsButton (){
		string code = "";
		code += ((TwiddleKnob)Knob1.GetComponent(typeof(TwiddleKnob))).number;
		code += ((TwiddleKnob)Knob2.GetComponent(typeof(TwiddleKnob))).number;
		code += ((TwiddleKnob)Knob3.GetComponent(typeof(TwiddleKnob))).number;
		if (code == "905")
			state.setFlag("radioTuned", true);
	}
}
