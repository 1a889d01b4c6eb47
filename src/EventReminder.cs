/*
 * Shows the story messages for the states NaturePower raises, drawn with immediate-mode GUI over
 * the game. Update refreshes every text for the current language each frame and advances the wipe
 * timer. OnGUI picks one message by a fixed priority and calls its method. A message needs both
 * NaturePower's flag and a local flag that starts true and is cleared when the player dismisses it
 * or its time runs out, so a cleared message does not return in this scene. While most messages
 * are up, the runner's GameMenu is disabled and the cursor is shown.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventReminder : MonoBehaviour {
	/// <summary>
	/// Must carry a GameMenu, which the message methods switch off and back on.
	/// </summary>
	public GameObject theRunner;
	/// <summary>
	/// Must carry a HitFlash, flashed during the wipe.
	/// </summary>
	public GameObject theHit;
	string gui_resume;
	string gui_startagain;
	string gui_exit;
	
	float wipeTimer=0;
	string gui_wipe;
	string gui_far;
	string gui_veryfar;
	string gui_free;
	string gui_veryfree;
	string gui_morning;
	
	/// <summary>
	/// These local flags start true and are only ever set false. Each one marks a message that has
	/// not yet been dismissed.
	/// </summary>
	bool ifWarning=true;
	bool ifWipe=true;
	bool isFar=true;
	bool isVeryFar=true;
	bool isFree=true;
	bool isVeryFree=true;
	bool isMorning=true;
	/// <summary>
	/// Shared by the timed messages (Warning, Far, Free) and reset to 0 when one of them times out.
	/// </summary>
	float showTimer;

	// Use this for initialization
	public virtual void Start () {
	}

	public virtual void Update ()
	{
		// NaturePower must sit on this same GameObject. wipeTimer keeps growing for as long as its
		// ifWipe stays set.
		NaturePower naturePower = (NaturePower) GetComponent(typeof(NaturePower));
		if(naturePower.ifWipe==true)
			wipeTimer=wipeTimer+Time.deltaTime;

		// Texts are reassigned every frame, so a change to TheLanguage.language takes effect on
		// the next frame. Values 0 and 1 fill two Chinese text sets and 2 fills English; any other
		// value leaves the strings unchanged.
		if (TheLanguage.language == 0) {
			gui_resume="繼續遊戲";
			gui_startagain="重新開始";
			gui_exit="退出遊戲";
			gui_wipe="你已被大自然清除出這個世界，將回到你的過去。";
			gui_far="你躲避了龍眼樹林的清除行為，自此你也在此獲得了你的自由。";
			gui_veryfar="你已征服了龍眼樹林，因為你已戰勝並了解了它。";
			gui_free="你不再被龍眼樹林視為危險，在此你可以體驗一切，感受一切。";
			gui_veryfree="你已成為龍眼樹林的一部分，天明前，這裏的一切都為你所擁有。";
			gui_morning="早晨快到了，迷糊之中，你的夢也該醒了。";
		}
		if (TheLanguage.language == 1) {
			gui_resume="继续游戏";
			gui_startagain="重新开始";
			gui_exit="退出游戏";
			gui_wipe="你已被大自然清除出这个世界，将回到你的过去。";
			gui_far="你躲避了龙眼树林的清除行为，自此你也在此获得了你的自由。";
			gui_veryfar="你已征服了龙眼树林，因为你已战胜并了解了它。";
			gui_free="你不再被龙眼树林视为危险，在此你可以体验一切，感受一切。";
			gui_veryfree="你已成为龙眼树林的一部分，天明前，这里的一切都为你所拥有。";
			gui_morning="早晨快到了，迷糊之中，你的梦也该醒了。";
		}
		if (TheLanguage.language == 2) {
			gui_resume="Resume";
			gui_startagain="Restart";
			gui_exit="Exit";
			gui_wipe="You are wiped of of the Nuture and you'll get back to your past.";
			gui_far="You avoided the removing action and defeat the Nature. So you are free then.";
			gui_veryfar="You conquered the Nature and know it very well.";
			gui_free="You are no longer danger to the Longan Forest and you can enjoy everything here.";
			gui_veryfree="You are a part of the Longan Forest and before the morning, everything belongs to you.";
			gui_morning="It's dawn now and in the confused mode, your dream finally ended and you waked up.";
		}
	}

	public virtual void OnGUI () {
		NaturePower naturePower = (NaturePower) GetComponent(typeof(NaturePower));

		// The order sets the priority, and the first match wins. For example, once NaturePower
		// reports morning, Morning replaces whatever message was showing, even an open wipe.
		if (naturePower.isMorning == true && isMorning == true) {
			Morning();
		} else if(naturePower.isVeryFree==true && isVeryFree==true){
			VeryFree();
		}else if(naturePower.isFree==true && isFree==true){
			Free();
		}else if(naturePower.isVeryFar==true && isVeryFar==true){
			VeryFar();
		}else if(naturePower.isFar==true && isFar==true){
			Far();
		}else if(naturePower.ifWipe==true && ifWipe==true){
			Wipe();
		}else if(naturePower.ifWarning==true && ifWarning==true){
			Warning();
		}else
			Screen.showCursor=false;
	}

	public virtual void Warning() {
		HitterSound hitterSound = (HitterSound)GetComponent (typeof(HitterSound));
		// HitterSound plays its slow clip only once, however often this runs.
		hitterSound.PlaySlowSound ();
		
		// OnGUI runs for several events per frame. Counting only on Repaint adds deltaTime once
		// per frame, so the timer tracks real seconds.
		if (Event.current.type == EventType.Repaint)
			showTimer=showTimer+Time.deltaTime;
		// After 3 seconds the warning is cleared for good, and OnGUI falls through to a lower
		// state or hides the cursor.
		if(showTimer>3) {
			ifWarning=false;
			showTimer=0;
		}
	}

	public virtual void Far() {
		Screen.showCursor = true;
		((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=false;
		GUI.Label (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) - 90, 200, 120), gui_far);
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 30, 200, 30), gui_resume)) {
			((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=true;
			isFar=false;
		} 
		
		if (Event.current.type == EventType.Repaint)
			showTimer=showTimer+Time.deltaTime;
		// Auto-dismisses after 10 seconds of repaints, as if Resume had been pressed.
		if(showTimer>10) {
			((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=true;
			isFar=false;
			showTimer=0;
		}
	}

	/// <summary>
	/// Unlike Far, this has no timeout; it stays until Resume or Exit is pressed.
	/// </summary>
	public virtual void VeryFar() {
		Screen.showCursor = true;
		((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=false;
		GUI.Label (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) - 90, 200, 120), gui_veryfar);
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 30, 200, 30), gui_resume)) {
			((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=true;
			isVeryFar=false;
		} 
		// Application.Quit ends a built player; the editor ignores it.
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 70, 200, 30), gui_exit)) 
			Application.Quit();
	}

	/// <summary>
	/// Behaves like Far: it is dismissed by Resume or after 10 seconds.
	/// </summary>
	public virtual void Free() {
		Screen.showCursor = true;
		((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=false;
		GUI.Label (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) - 90, 200, 120), gui_free);
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 30, 200, 30), gui_resume)) {
			((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=true;
			isFree=false;
		} 
		
		if (Event.current.type == EventType.Repaint)
			showTimer=showTimer+Time.deltaTime;
		if(showTimer>10) {
			((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=true;
			isFree=false;
			showTimer=0;
		}
	}

	/// <summary>
	/// Behaves like VeryFar: there is no timeout, and the choices are Resume or Exit.
	/// </summary>
	public virtual void VeryFree() {
		Screen.showCursor = true;
		((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=false;
		GUI.Label (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) - 90, 200, 120), gui_veryfree);
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 30, 200, 30), gui_resume)) {
			((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=true;
			isVeryFree=false;
		} 
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 70, 200, 30), gui_exit)) 
			Application.Quit();
	}

	/// <summary>
	/// Every call plays the hitter; the hit camera flashes after three seconds of wipe and the
	/// message shows after five.
	/// </summary>
	public virtual void Wipe() {
		HitterSound hitterSound = (HitterSound)GetComponent (typeof(HitterSound));
		hitterSound.PlayFastSound ();

		// wipeTimer is advanced in Update rather than here, so these thresholds count frames' real
		// time from when NaturePower first set ifWipe.
		if(wipeTimer>3)
			((HitFlash)theHit.GetComponent (typeof(HitFlash))).Flash();
		if(wipeTimer>5) {
			Screen.showCursor = true;
			((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=false;
			GUI.Label (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) - 90, 200, 120), gui_wipe);
			// Reloading the scene builds fresh components, so every flag and timer starts over.
			if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 30, 200, 30), gui_startagain))
				Application.LoadLevel("LonganTree");
		}
	}

	/// <summary>
	/// Morning has no timeout; it stays on screen until Restart or Exit is pressed.
	/// </summary>
	public virtual void Morning() {
		// Offers the same Restart scene reload as Wipe, plus Exit.
		Screen.showCursor = true;
		((GameMenu)theRunner.GetComponent (typeof(GameMenu))).enabled=false;
		GUI.Label (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) - 90, 200, 120), gui_morning);
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 30, 200, 30), gui_startagain))
			Application.LoadLevel("LonganTree");
		if (GUI.Button (new Rect ((Screen.width / 2) - 100, (Screen.height / 2) + 70, 200, 30), gui_exit))
			Application.Quit();
	}
}
