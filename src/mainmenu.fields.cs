/*
 * Holds the menu scene's objects, which Host fills through reflection over the public GameObject
 * fields, along with the click sound, ismountain and private bools, one for each dialog or panel.
 */
using UnityEngine;

public partial class mainmenu {

	// Handed in by the scene.
	public GameObject soundOn, soundOff, superlock;
	public GameObject lock2, lock3, lock4, lock5, lock6, lock7, lock8;
	public GameObject lock22, lock33, lock44, lock55, lock66, lock77, lock88;
	public GameObject quitdialog, strtbtn, morebtn, helpbtn;
	public GameObject modeselection, sceneselection, levelselection, levelselection2, helpdialog, loading;
	public AudioClip bubbleClick;

	/// <summary>
	/// The menu tests expect the lvlselect2 button to set this.
	/// </summary>
	public bool ismountain;

	private bool isQuit, ishelp, islevelselection, ismodeselection, islevelselection2, issceneselection;
}
