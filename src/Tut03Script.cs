/*
 * Drives a tutorial as one coroutine that shows timed and scripted text, then waits on outside
 * state before each next step. It polls masterTut.active[1], which TutScript sets once
 * charSelected equals 2. It also polls its own spyAbilityTut flag, guard.alert and
 * _Globals.Mast.gameOver. Trigger callbacks set that flag and show or hide a warning in the shared
 * box while the crew is still split up.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tut03Script : MonoBehaviour {

    public GameObject box;
    public Text txtBox;

    public GameObject lockBox;
    public Text lockTxt;

    public GameObject hackBox;
    public Text hackTxt;

    public GameObject spyBox;
    public Text spyTxt;

    public GuardCode guard;

    /// <summary>
    /// Becomes true only when a Spy-tagged collider enters this object's trigger, and is never
    /// reset.
    /// </summary>
    bool spyAbilityTut;
    public TutScript masterTut;

    // Use this for initialization
    void Start() {
        lockBox.SetActive(false);
        hackBox.SetActive(false);
        spyBox.SetActive(false);
        spyAbilityTut = false;

        StartCoroutine(tut());
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    //ticks
    //1 - Locksmith
    //2 - Spy
    //3 - Hacker

    IEnumerator tut() {
        txtBox.text = "The Spy is further in. Use both characters to rescue him.";
        yield return new WaitForSeconds(3);
        box.SetActive(false);
        txtBox.text = string.Empty;

        // Polled once per frame until the crew member at index 1 is first selected.
        while (!masterTut.active[1]) {
            yield return null;
        }

        // gameActive(false) here and gameActive(true) after the exchange bracket the dialogue.
        _Globals.Mast.gameActive(false);

        // Each speaker box is hidden before the next is shown, so one speaker shows at a time.
        spyBox.SetActive(true);
        spyTxt.text = "Ah, my fellow comrades!";
        // Yielding the nested coroutine holds this one until waitOrClick finishes.
        yield return StartCoroutine(_Globals.Mast.waitOrClick(3));

        spyBox.SetActive(false);
        hackBox.SetActive(true);
        hackTxt.text = "Will this work? He's so... obvious.";
        yield return StartCoroutine(_Globals.Mast.waitOrClick(3));

        hackBox.SetActive(false);
        lockBox.SetActive(true);

        lockTxt.text = "If they're lookin' at him, they ain't lookin' at us. Right?";
        yield return StartCoroutine(_Globals.Mast.waitOrClick(3));

        lockTxt.text = "Worst comes to worst, he gets arrested instead.";
        yield return StartCoroutine(_Globals.Mast.waitOrClick(3));

        lockBox.SetActive(false);
        spyBox.SetActive(true);

        spyTxt.text = "Ayyyyyy.";
        yield return StartCoroutine(_Globals.Mast.waitOrClick(3));

        spyBox.SetActive(false);
        hackBox.SetActive(true);

        hackTxt.text = "...Right.";
        yield return StartCoroutine(_Globals.Mast.waitOrClick(3));

        hackBox.SetActive(false);
        _Globals.Mast.gameActive(true);

        // Waits for the Spy to reach this trigger before explaining his ability.
        while (!spyAbilityTut) {
            yield return null;
        }

        box.SetActive(true);
        txtBox.text = "The Spy's ability is to distract guards, shrinking their field of view enough for the others to slip by.";
        yield return new WaitForSeconds(3);
        txtBox.text = "The guards will also allow the Spy to pass by, due to his supreme amount of confidence.";
        yield return new WaitForSeconds(3);

        // The next instruction appears only once the guard is no longer alert.
        while (guard.alert) {
            yield return null;
        }
        txtBox.text = "Your crew is together. Lead all three characters to the end.";

        while (!_Globals.Mast.gameOver) {
            yield return null;
        }

        // The final text stays on screen; the coroutine ends one frame later.
        txtBox.text = "Now the heist starts for real. Move all three crew members to the elevator to move to the next floor.";
        yield return null;
    }

    void OnTriggerEnter(Collider e) {
        if (e.tag == "Locksmith" || e.tag == "Hacker") {
            // The warning shows only before the Spy is found and before he reaches the trigger, so
            // it cannot overwrite the coroutine's later text.
            if (!masterTut.active[1] && !spyAbilityTut) {
                box.SetActive(true);
                txtBox.text = "What about The Spy? \nNo one \ngets left behind!";
            }
        }

        else if (e.tag == "Spy") {
            spyAbilityTut = true;
        }
    }

    void OnTriggerExit(Collider e) {
        if (e.tag == "Locksmith" || e.tag == "Hacker") {
            // Same condition as on entry, so leaving clears only the warning and not later
            // tutorial text.
            if (!masterTut.active[1] && !spyAbilityTut) {
                box.SetActive(false);
                txtBox.text = string.Empty;
            }
        }
    }
}
