/*
 * Holds the in-game menu's state and text fields. Start clears the three show flags and hides the
 * cursor. EventReminder disables and re-enables this component while its messages are on screen.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GameMenu : MonoBehaviour {
	public GameObject events;
	
	bool menuShow;
	bool aboutShow;
	bool helpShow;
	
	string gui_name;
	string gui_resume;
	string gui_startagain;
	string gui_website;
	string gui_exit;
	string gui_explanation;
	string gui_url;
	string gui_about;
	string gui_back;
	string gui_aboutText;
	string gui_warning;
	
	bool gui_iswebsiteopen;
	float gui_websiteopentime;
	string gui_help;
	string gui_helpText;

	public virtual void Start () {
		menuShow = false;
		aboutShow = false;
		helpShow = false;
		Screen.showCursor=false;
	}
}
