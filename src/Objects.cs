/*
 * Loads a Twine-style text asset into a table of 100 hashes, one per passage, keyed by passage
 * name. It then adds hover and click components to each HotSpot-tagged object whose name matches a
 * passage. Start finds the Control, Actions and optional State objects and runs ParseTwine, which
 * calls AssignHotspots at its end. Examine copies one passage's fields into the public strings and
 * sets ItemText. OnGUI reads these each frame to draw a description box and one button per link; a
 * button can set State flags, send a message to Actions or Examine another passage.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;



[System.Serializable]
public class Objects : MonoBehaviour {

    public TextAsset TwineTxt; //Initialized via inspector
    public string TwineToParse; //Variable for parsing text file Twine
    public GameObject SmallPanel; //Initialized via inspector

    public GameObject ChatOrigin; //Initialized via inspector
    public GameObject ChatMiddle; //Initialized via inspector

    public GameObject ItemPanel; //Initialized via inspector
    public Vector2 ItemCorner;
    public Vector2 ItemAction1Pos;
    public Vector2 ItemAction2Pos;

    public bool ItemText = false;

    public Control control;
    public Actions actions;
    public State state;

    //Variables to hold the items
    public int itemId;
    public string strItem; // title of Item
    public string strImg;
    public GameObject Item; // Item prefab
    public GameObject ItemClicked;
    
    public string strAction1;
    public string strAction1t;
    public string strAction2;
    public string strAction2t;


    public string links;
    public GUIStyle ComicGUI; 
    public GUIStyle ComicGUIResponses; 
    public GUIStyle ComicGUISmall; 

    //From my Twine Game
    public Hash[] WorldItems = BuildWorldItems();

    /// <summary>
    /// All nine keys are preset to empty strings in each of the 100 slots, so the later ToString
    /// calls on these fields have a string to work on even when a passage leaves a field out.
    /// </summary>
    private static Hash[] BuildWorldItems() {
	Hash[] items = new Hash[100];
	for (int n = 0; n < items.Length; n++) {
	    Hash item = new Hash();
	    item.Add("node", "");
	    item.Add("description", "");
	    item.Add("mouseover", "");
	    item.Add("links", "");
	    item.Add("action1t", "");
	    item.Add("action1", "");
	    item.Add("action2t", "");
	    item.Add("action2", "");
	    item.Add("img", "");
	    items[n] = item;
	}
	return items;
    }

    public virtual void Start() {
	control = GameObject.Find("Control").GetComponent<Control>();
	actions = GameObject.Find("Actions").GetComponent<Actions>();
	if ( GameObject.Find("State")) {
	    state = GameObject.Find("State").GetComponent<State>();
	}
	ParseTwine();
    }


    public virtual void ParseTwine() {
	TwineToParse = TwineTxt.text;
	// Each passage header ":: " becomes "^node:", so splitting on '^' gives one chunk per passage.
	// Row starts at 1 because chunk 0 is whatever text comes before the first header. Slot i
	// counts passages in file order.
	TwineToParse = TwineToParse.Replace(":: ", "^node:");
	string[] FirstParse = TwineToParse.Split('^');
	int i = 0; //counter for setting rows
	string[] secondParse = null;
	string strItem = "";

	//loop through first parse
	for( int row = 1; row < FirstParse.Length; row++ ) {
	    secondParse = null;
	    // Example chunk "node:Door\ndescription|Old oak\n[[Open|Hall]]" splits into three lines,
	    // setting node "Door", description "Old oak" and links "Open|Hall]]".
	    secondParse = FirstParse[row].Split('\n');
	    //second loop - set individual items

	    for( int col = 0; col < secondParse.Length; col++ ) {
		strItem = secondParse[col];
		if( strItem.StartsWith("node:")) { 
		    WorldItems[i]["node"] = strItem.Replace("node:","").Trim();
		}
		if( strItem.StartsWith("description|")) { 
		    WorldItems[i]["description"] = strItem.Replace("description|","").Trim();
		}


		if( strItem.StartsWith("mouseover|")) { 
		    WorldItems[i]["mouseover"] = strItem.Replace("mouseover|","").Trim();
		}

		if( strItem.StartsWith("action1t|")) { 
		    WorldItems[i]["action1t"] = strItem.Replace("action1t|","").Trim();
		}
		if( strItem.StartsWith("action1|")) { 
		    WorldItems[i]["action1"] = strItem.Replace("action1|","").Trim();
		}
		if( strItem.StartsWith("action2t|")) { 
		    WorldItems[i]["action2t"] = strItem.Replace("action2t|","").Trim();
		}
		if( strItem.StartsWith("action2|")) { 
		    WorldItems[i]["action2"] = strItem.Replace("action2|","").Trim();
		}
		if( strItem.StartsWith("img|")) { 
		    WorldItems[i]["img"] = strItem.Replace("img|","").Trim();
		}			

		// Link lines are appended without a separator; the trailing "]]" kept on each is what
		// OnGUI later splits on.
		if( strItem.StartsWith("[[")) {
		    WorldItems[i]["links"] = WorldItems[i]["links"] + strItem.Replace("[[","").Trim();
		}

	    }
	    i++;
	}
	AssignHotspots();
    }       
    
    /// <summary>
    /// Hotspots are matched to passages by GameObject name, and names that match no passage are
    /// skipped. A mouseover longer than two characters adds MouseOver, and a description longer
    /// than two adds ObjectClick with ClickType 1.
    /// </summary>
    public virtual void AssignHotspots() {
	GameObject[] gos = null;
	gos = GameObject.FindGameObjectsWithTag("HotSpot");

	int id2;
	foreach (GameObject go in gos) {
	    id2 = FindId(go.name);
	    if( id2 >= 0 ){
		if( WorldItems[id2]["mouseover"].ToString().Length > 2 ) {
		    go.AddComponent<MouseOver>();
		    go.GetComponent<MouseOver>().MouseOverText = WorldItems[id2]["mouseover"].ToString();
		}
		if( WorldItems[id2]["description"].ToString().Length > 2 ) {
		    go.AddComponent<ObjectClick>();
		    go.GetComponent<ObjectClick>().ClickType = 1;
		}
	    } 
	}
    }           
    
    public virtual void SetCorner() {
	// The result is in screen space with y counted up from the bottom, which is why OnGUI
	// subtracts it from Screen.height.
	ItemCorner = Camera.main.WorldToScreenPoint(ItemClicked.transform.position);
    }

    /// <summary>
    /// SetCorner reads ItemClicked, so SetItemClicked must run first. An unknown node returns
    /// before ItemText is set, leaving the previous fields in place.
    /// </summary>
    public virtual void Examine(string strNode) {
	SetCorner();	

	Transform ChatOriginPos = ChatOrigin.transform;
	Transform ChatMiddlePos = ChatMiddle.transform;
	
	itemId = FindId(strNode);
	if(itemId < 0) return;
	ItemText = true;
	strItem = WorldItems[itemId]["description"].ToString();
	strImg  = WorldItems[itemId]["img"].ToString();
	strAction1t = WorldItems[itemId]["action1t"].ToString();
	strAction1  = WorldItems[itemId]["action1"].ToString();
	strAction2t = WorldItems[itemId]["action2t"].ToString();
	strAction2  = WorldItems[itemId]["action2"].ToString();
	links = WorldItems[itemId]["links"].ToString();
    }

    public virtual void SetItemClicked(GameObject obj) {
	ItemClicked = obj;
    }

    public virtual void Substitute(string nodesStr) {
	string[] nodes = nodesStr.Split('|');
	// For "A|B", B's slot is renamed "disabled" first so that after A is renamed to B, FindId("B")
	// reaches only A's slot.
	WorldItems[ FindId(nodes[1]) ]["node"] = "disabled";
	WorldItems[ FindId(nodes[0]) ]["node"] = nodes[1];
    }

    public virtual void CloseItem() {
	ItemText = false;
	// Besides removing Item, this releases Control's freeze and restores normal time scale.
	Destroy( Item, 0);
	control.Frozen = false;
	ItemText = false;
	Time.timeScale = 1;
    }

    public virtual void Update() {


    }

    public virtual IEnumerator CloseItemCo(){
	yield return new WaitForSeconds(1);
	CloseItem();
    }


    public virtual void OnGUI() {

	Vector3 mousePos = Input.mousePosition;
	float mX = mousePos.x; 
	// GUI coordinates start at the top left, so the mouse y is flipped.
	float mY = Screen.height - mousePos.y; 

	int OffsetLeft = Screen.width/15;

	int testOffset = Screen.width / 30;
	float boxX = mX + 14;
	
	// On a 1200-wide screen with testOffset 40 and mouse x 1000, boxX 1014 plus 220 reaches 1200,
	// so the box is pinned at 1006.
	if(boxX + 180 + testOffset >= Screen.width){
	    boxX = Screen.width-194;
	}

	
	ComicGUISmall.fontSize = Screen.height / 50;
	GUILayout.BeginArea(new Rect( boxX, mY + 34,(140+testOffset),50));
    
	GUILayout.Box( control.mouseOverText, ComicGUISmall ); 
	GUILayout.EndArea();
	
	//smallbox end
	
	
	if (ItemText) {
	    int AttachOffsetTop = -220;
	    int ResponseWidth = 280 + OffsetLeft;

	    if (strItem.Length > 3) {
		// With a 1200x800 screen, OffsetLeft 80 and an item at (100,300), x becomes -120 and is
		// clamped to 10, and y is 800-300-80-80 = 340.
		float LargeWidth = ItemCorner.x + AttachOffsetTop;
		if(LargeWidth < 10) { LargeWidth = 10; }
		if(LargeWidth + ResponseWidth > (Screen.width-10)) { LargeWidth = Screen.width-ResponseWidth -10; }
		
		float LargeHeight = Screen.height - ItemCorner.y - 80 - OffsetLeft;
		if(LargeHeight < 10) { LargeHeight = 10; }
		
		ComicGUI.fontSize = Screen.height / 48;
		ComicGUIResponses.fontSize = Screen.height / 48;
		GUILayout.BeginArea(new Rect( LargeWidth ,LargeHeight , ResponseWidth,320));	
		GUILayout.Box( strItem, ComicGUI ); 
		
		// Removing '>' and collapsing "]]" to "]" leaves each link ending in ']', so the split
		// gives one piece per link plus a trailing piece, which is why the loop stops at Length-1.
		links = links.Replace(">", "");
		links = links.Replace("]]", "]");
		string[] FirstSplit = links.Split(']');
		string[] SecondSplit = new string[0];
		string buttonName = "";
		string[] actionSplit = new string[0];
		string[] ifSpecified = new string[0];
		int i;
		bool required = true;
		bool hasReq = false;

		for (int row = 0; row < FirstSplit.Length-1; row++) {
		    hasReq = false;    
		    // A piece like "Open<ifTrue,key|Hall" yields label "Open", condition list "ifTrue,key"
		    // and target "Hall".
		    SecondSplit = FirstSplit[row].Split('|');

		    if (SecondSplit.Length > 1) {
			buttonName = SecondSplit[1].Trim();
		    } else {
			buttonName = "";
		    }
					
		    
		    actionSplit = SecondSplit[0].Split('<');
		    if (actionSplit.Length > 1) {
			hasReq = true;
		    }
		    
		    if (actionSplit.Length > 0) {
			if(hasReq) {
			    ifSpecified = actionSplit[1].Split(',');
			    // Conditions are read in pairs, and the last ifTrue or ifFalse pair decides
			    // visibility. Without State or with an unknown flag, the flag counts as false:
			    // ifTrue hides the button and ifFalse shows it.
			    for(i=0;i<ifSpecified.Length;i+=2) {
				if(state && state.hasFlag(ifSpecified[i+1])) {
				    if(ifSpecified[i] == "ifTrue") {
					if(state.getFlag(ifSpecified[i+1])) required = true;
					else required = false;
				    }
				    if(ifSpecified[i] == "ifFalse") {
					if(!state.getFlag(ifSpecified[i+1])) required = true;
					else required = false;
				    }
				} else {
				    if(ifSpecified[i] == "ifTrue") required = false;
				    if(ifSpecified[i] == "ifFalse") required = true;
				}
				
			    }
			}
			// GUILayout.Button returns true only on the frame it is clicked.
			if(required && GUILayout.Button(actionSplit[0], ComicGUIResponses )){

			    // ItemText is cleared first; Examine below turns it back on when the link has a
			    // target longer than one character.
			    ItemText = false;
			    
			    if(hasReq) {
				for(i=0;i<ifSpecified.Length;i+=2) {
				    if(state && ifSpecified[i]== "setTrue") {
					state.setFlag(ifSpecified[i+1], true);
				    }
				    if(state && ifSpecified[i]== "setFalse") {
					state.setFlag(ifSpecified[i+1], false);
				    }
				    if(ifSpecified[i]== "exec") {
					// SendMessage calls the method with this name on the Actions object's
					// components.
					actions.SendMessage(ifSpecified[i+1]);
				    }
				}
			    }
			    if(buttonName.Length > 1) { 
				Debug.Log(buttonName);
				Examine(buttonName); 
			    }
			}
		    }
		    // Each link starts visible again, so a hidden link does not hide the next one.
		    required = true;
		}
		GUILayout.EndArea(); 
	    }
	    // Recomputed every frame while the box is open, so it follows the item as the camera
	    // moves.
	    SetCorner();
	}
	
    } //end of onGUI

//Finds the id given a "node".
    public virtual int FindId (string node) {
	int i = 0;
	for(; i < WorldItems.Length; i++) {
	    // object.Equals compares string contents. The first matching slot wins, and -1 comes back
	    // when none match.
	    if (object.Equals(WorldItems[i]["node"], node)) {
		return i;
	    }
	} 
	return -1;
    }
}
