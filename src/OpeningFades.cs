/*
 * Plays a scripted opening sequence: Start places the two eyelid objects, waits four seconds, then
 * starts Play, which runs one step per call based on the frame counter. Each step from 0 to 8 ends
 * by tweening both lids with iTween, and only eyelid1's tween names Play as its oncomplete
 * callback on this object, so the end of that tween calls Play again for the next step. Some steps
 * also move the camera pivot, set its rest angle and show a line of text first. Step 9 starts no
 * tween, so the chain stops there.
 */
using System.Collections;
using UnityEngine;
using Hash = Boo.Lang.Hash;

[System.Serializable]
public class OpeningFades : MonoBehaviour {

    /// <summary>
    /// Index of the next step Play will run; it counts up from 0 to 10 and is never reset, so any
    /// call after step 9 matches no case and does nothing.
    /// </summary>
    private int frame = 0;
    /// <summary>
    /// Both are looked up by name in Start, and Play uses them without checking, so Start must run
    /// first and the scene must contain objects named eyelid and eyelid2.
    /// </summary>
    private GameObject eyelid1, eyelid2;
    /// <summary>
    /// Each text step creates one copy of this prefab and reads its guiText component, so the
    /// prefab needs one.
    /// </summary>
    public GameObject openingtextPrefab;


    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, which is what lets it wait before Play
    /// begins.
    /// </summary>
    public virtual System.Collections.IEnumerator Start() {
        iTween.CameraFadeAdd();
        eyelid1 = GameObject.Find("eyelid");
        eyelid2 = GameObject.Find("eyelid2");
        // Transform positions are structs, so the copy is edited and then assigned back. eyelid1
        // starts at local y -1.3 and eyelid2 at +1.3, the same pair that steps 1, 4 and 7 return
        // the lids to.
        Vector3 lid1Pos = eyelid1.transform.localPosition;
        lid1Pos.y = -1.3f;
        eyelid1.transform.localPosition = lid1Pos;
        Vector3 lid2Pos = eyelid2.transform.localPosition;
        lid2Pos.y = 1.3f;
        eyelid2.transform.localPosition = lid2Pos;
        yield return new WaitForSeconds(4);
        // Play is started once here as a coroutine with frame at 0; every later step is started by
        // the tween callbacks.
        StartCoroutine_Auto(Play());
    }

    /// <summary>
    /// Step trace of the lid targets (eyelid1 / eyelid2, duration): 0 gives -1.8/+1.8 over 1 s, 1
    /// gives -1.3/+1.3 over 0.6 s, 2 gives -2/+2 over 0.8 s, 3 gives -1.8/+1.8 over 1.2 s, 4 gives
    /// ±1.3 over 0.6 s, 5 gives ±2 over 1 s, 6 gives ±1.8 over 2 s, 7 gives ±1.3 over 0.6 s, 8
    /// gives ±2 over 1 s, and 9 moves both lids to world z 100.
    /// </summary>
    public virtual System.Collections.IEnumerator Play() {
        GameObject go = null;
        switch (this.frame) {
        case 0: {
            // Each case moves frame on before it yields or starts a tween, so the call made when
            // this step's tween ends reads the next step.
            this.frame++;
            this.CamGoto("pos_opening1");
            // A GUIText places itself by viewport coordinates, so x and y of 0.5 put the text in
            // the middle of the screen.
            go = (GameObject)UnityEngine.Object.Instantiate(this.openingtextPrefab, new Vector3(0.5f, 0.5f, 0.5f), base.transform.rotation);
            go.guiText.text = "I wake up.\nI see frosted glass, pale blue with smooth ripples.\nFigures move on the other side.";
            yield return new WaitForSeconds(4);
            // Sends SetRestY with 175 to the SlightMouseLook component on CamPivot.
            // GameObject.Find and GetComponent return null when nothing matches, so that object
            // and component must exist.
            GameObject.Find("CamPivot").GetComponent("SlightMouseLook").SendMessage("SetRestY", 175f);
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -1.8f);
            lid1Args.Add("time", 1f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            // Only this tween carries the callback. Both lids get the same duration, so they
            // finish together and Play is called once per step.
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            // The tween runs on real time even when Time.timeScale is 0, and islocal makes y a
            // local position, matching the positions set in Start.
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            // eyelid2 always moves to the negated y of eyelid1, so the lids stay mirrored about
            // local y 0.
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 1.8f);
            lid2Args.Add("time", 1f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        // Steps 1 to 4 contain only lid tweens, so they follow each other as soon as the previous
        // tween ends.
        case 1: {
            this.frame++;
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -1.3f);
            lid1Args.Add("time", 0.6f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 1.3f);
            lid2Args.Add("time", 0.6f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        case 2: {
            this.frame++;
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -2f);
            lid1Args.Add("time", 0.8f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 2f);
            lid2Args.Add("time", 0.8f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        case 3: {
            this.frame++;
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -1.8f);
            lid1Args.Add("time", 1.2f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 1.8f);
            lid2Args.Add("time", 1.2f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        case 4: {
            this.frame++;
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -1.3f);
            lid1Args.Add("time", 0.6f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 1.3f);
            lid2Args.Add("time", 0.6f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        // The camera moves at once, and the text appears one second later. The lids then move four
        // seconds after that, so this step's tween starts five seconds after the step begins.
        case 5: {
            this.frame++;
            this.CamGoto("pos_opening2");
            GameObject.Find("CamPivot").GetComponent("SlightMouseLook").SendMessage("SetRestY", 185f);
            yield return new WaitForSeconds(1);
            go = (GameObject)UnityEngine.Object.Instantiate(this.openingtextPrefab, new Vector3(0.5f, 0.5f, 0.5f), base.transform.rotation);
            go.guiText.text = "Glass... eyes... I know what they are,\nbut I am painfully aware that I do not know my own name.";
            yield return new WaitForSeconds(4);
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -2f);
            lid1Args.Add("time", 1f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 2f);
            lid2Args.Add("time", 1f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        // Step 6 is the slowest tween in the sequence at 2 seconds.
        case 6: {
            this.frame++;
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -1.8f);
            lid1Args.Add("time", 2f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 1.8f);
            lid2Args.Add("time", 2f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        case 7: {
            this.frame++;
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -1.3f);
            lid1Args.Add("time", 0.6f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 1.3f);
            lid2Args.Add("time", 0.6f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        // Shows the third line of text, waits 4 s, sets the rest angle to 180, moves Bleary, waits
        // 3 s more, and only then starts the tween that leads to step 9.
        case 8: {
            this.frame++;
            this.CamGoto("pos_opening3");
            go = (GameObject)UnityEngine.Object.Instantiate(this.openingtextPrefab, new Vector3(0.5f, 0.5f, 0.5f), base.transform.rotation);
            go.guiText.text = "Where am I?";
            yield return new WaitForSeconds(4);
            GameObject.Find("CamPivot").GetComponent("SlightMouseLook").SendMessage("SetRestY", 180f);
            // Only z is changed, to world z 100. Bleary is looked up twice, once to read its
            // position and once to write it back.
            Vector3 blearyPos = GameObject.Find("Bleary").transform.position;
            blearyPos.z = 100;
            GameObject.Find("Bleary").transform.position = blearyPos;
            yield return new WaitForSeconds(3);
            Hash lid1Args = new Hash();
            lid1Args.Add("y", -2f);
            lid1Args.Add("time", 1f);
            lid1Args.Add("islocal", true);
            lid1Args.Add("easeType", "linear");
            lid1Args.Add("oncomplete", "Play");
            lid1Args.Add("oncompletetarget", base.gameObject);
            lid1Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid1, lid1Args);
            Hash lid2Args = new Hash();
            lid2Args.Add("y", 2f);
            lid2Args.Add("time", 1f);
            lid2Args.Add("islocal", true);
            lid2Args.Add("easeType", "linear");
            lid2Args.Add("ignoretimescale", true);
            iTween.MoveTo(this.eyelid2, lid2Args);
            break;
        }
        // This is the final step. It waits one second and then sets both lids to world z 100,
        // leaving their x and y as they are. It starts no tween, so nothing calls Play again and
        // the sequence ends with frame at 10.
        case 9: {
            this.frame++;
            yield return new WaitForSeconds(1);
            Vector3 lid1Pos = this.eyelid1.transform.position;
            lid1Pos.z = 100;
            this.eyelid1.transform.position = lid1Pos;
            Vector3 lid2Pos = this.eyelid2.transform.position;
            lid2Pos.z = 100;
            this.eyelid2.transform.position = lid2Pos;
            break;
        }
        }
    }

    /// <summary>
    /// Moves CamPivot to the world position of the object with the given name and leaves its
    /// rotation unchanged. Both names must match scene objects, or Find returns null and the
    /// assignment throws.
    /// </summary>
    public virtual void CamGoto(string goName) {
        GameObject.Find("CamPivot").transform.position = GameObject.Find(goName).transform.position;
    }
}
