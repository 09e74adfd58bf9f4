/*
 * Each knob steps a digit from 0 to 9 on click and turns itself to match. It then shows all three
 * knobs' digits on the RadioDisplay text, and a reading of 905 sets the radioTuned flag.
 */
using UnityEngine;

[System.Serializable]
public class TwiddleKnob : MonoBehaviour
{
	public int number;
	public int degrees;
	public GameObject Knob1;
	public GameObject Knob2;
	public GameObject Knob3;
	public GameObject Display;
	public State state;

	public virtual  void  Start (){
		// Every knob starts at digit 5, so the code begins as 555.
		number = 5;
		Knob1 = GameObject.Find("knob1");
		Knob2 = GameObject.Find("knob2");
		Knob3 = GameObject.Find("knob3");
		Display = GameObject.Find("RadioDisplay");
		state = (State)GameObject.Find("State").GetComponent(typeof(State));
	}
	
	public virtual  void OnMouseUpAsButton (){
		// Going past 9 wraps back to 0.
		number ++;
		if(number == 10)
			number = 0;
			
		// Turns 18 degrees per digit, offset by -90: digit 0 sits at -90, 5 at 0 and 9 at 72.
		degrees = (18)*number-90;
		 
		transform.eulerAngles = new Vector3(0,0,degrees);
		
		this.UpdateDisplay();
	}
	
	public virtual  void UpdateDisplay (){
		string code = "";
		code += ((TwiddleKnob)Knob1.GetComponent(typeof(TwiddleKnob))).number;
		code += ((TwiddleKnob)Knob2.GetComponent(typeof(TwiddleKnob))).number;
		code += ((TwiddleKnob)Knob3.GetComponent(typeof(TwiddleKnob))).number;
		((TextMesh)Display.GetComponent(typeof(TextMesh))).text = code;
		if (code == "905")
			state.setFlag("radioTuned", true);
	}

}
