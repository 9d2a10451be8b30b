/*
 * Handles a scene's touch input and navigation. In Update, a press raycasts at the pointer,
 * shrinks tapped buttons and may pick up a draggable sprite. A release counts as a tap only when
 * the same name and tag are hit again; then the per-area handlers run in turn, all reading the
 * shared hit field. Scene changes go through NextScene, which records PrevLevel and NextLevel in
 * PlayerPrefs, plays exit animations, broadcasts OnEndLevel and loads the scene after a delay.
 * Pause, resume and popups are coordinated through Time.timeScale, the DisableButtons collider and
 * the half and In broadcasts, while Escape depends on the exit, guide, fade and rate flags and on
 * backButton.
 */
using UnityEngine;
using System.IO;

public class Click : MonoBehaviour {

	/// <summary>
	/// Popup panels chosen by iPopUp: social, sound selection and the collection popup use 0,
	/// delete confirmation uses 1 and OverWriteSound uses 2.
	/// </summary>
	public GameObject[] popUp;
	/// <summary>
	/// Prefab instantiated as quitObject when Escape is pressed on a scene with an empty
	/// backButton.
	/// </summary>
	public GameObject quit;
	/// <summary>
	/// Instantiated as a root object named Clouds on scenes whose name is not a number.
	/// </summary>
	public GameObject CloudsMenu;

	/// <summary>
	/// Selects the Escape behavior: empty uses the quit popup or PrevLevel, while "home" and
	/// "levelMenu" load those scenes; any other value does nothing.
	/// </summary>
	public string backButton;
	public string nextLogo;
	/// <summary>
	/// If this is set in the inspector, Awake stores it with a prefix in PlayerPrefs, and Start
	/// then replaces this field with the stored value, so from then on it holds the full folder
	/// name used under /sdcard.
	/// </summary>
	public string voiceFolderName;
	public string web;
	public string facebook;
	public string twitter;
	public string ratePage;

	private Ray ray;
	private RaycastHit2D hit;
	private LetToMove letToMoveScript;

	/// <summary>
	/// True during the 0.5 s window after a drag ends, while the sprite eases back and new drag
	/// movement is ignored.
	/// </summary>
	private bool returnTarget;
	/// <summary>
	/// Set once a scene change starts from the exit button, Home, LevelMenu or the Escape back
	/// path; after that Escape does nothing.
	/// </summary>
	private bool exit;
	/// <summary>
	/// True when the loaded scene's name parses as an integer; only such scenes allow swipe
	/// navigation.
	/// </summary>
	private bool isNumberLevel;
	/// <summary>
	/// Set when the guide button plays, so the next Escape only clears this flag.
	/// </summary>
	private bool guide;
	/// <summary>
	/// While true, ok/no and Escape deactivate hitTransform's children and keep hitTransform itself
	/// active, instead of closing a popup.
	/// </summary>
	private bool rate;

    /// <summary>
    /// When true, Escape closes popups and resumes instead of navigating, and NextScene resumes
    /// before it loads.
    /// </summary>
    public bool fade;

	private int iPopUp;
	/// <summary>
	/// Drag limits copied from the picked LetToMove; an axis moves only while the new value stays
	/// inside its range.
	/// </summary>
	private float minX, maxX, minY, maxY;
	/// <summary>
	/// Frames the button has been held; a release under 40 frames can count as a swipe.
	/// </summary>
	private int swipeTime;

	/// <summary>
	/// Name and tag recorded on press; the release must match both of them for a tap to fire.
	/// </summary>
	private string firstHitName;
	private string secondHitName;
	private string firstHitTag;
	private string secondHitTag;
	private string nextScenetoLoad;
    private string levelIndex;
    private string soundIndex;

	/// <summary>
	/// World-space press point; on release it becomes press minus release, so a leftward swipe
	/// gives a positive x.
	/// </summary>
	private Vector3 deltaPos;
	private Vector2 delta;
	/// <summary>
	/// posi is the offset from the pointer to the dragged sprite, so the sprite keeps its grab
	/// offset instead of snapping to the pointer.
	/// </summary>
	private Vector3 posi, targetFirstPosition, thumbFirstPosition, firstHitPosition;

	private Transform targetSprite, btn;
	private Transform animDown, animUp;
    /// <summary>
    /// Remembers the startRec button for confirmStartRec1, and also the object restored in the rate
    /// path.
    /// </summary>
    private Transform hitTransform;
    /// <summary>
    /// Parent of the dragged sprite before it was detached; the sprite is put back under it during
    /// the return.
    /// </summary>
    private Transform hitTransformParent;

	private GameObject quitObject;

	void Awake () {

		// Awake runs before Start, so OnStartLevel reaches all active objects early in the scene's
		// life.
		StartLevel();

		// Stores the prefixed name only when the inspector field is filled, so scenes without one
		// keep the previously stored value.
		if(voiceFolderName != string.Empty)
			PlayerPrefs.SetString("VoiceFolderName", "Mashahir_Iran_" + voiceFolderName);

	}

	// Use this for initialization
	void Start () {

		voiceFolderName = PlayerPrefs.GetString("VoiceFolderName");

		int levelNumber;
		// A scene named like "3" counts as numbered and enables swipes and next/prev navigation.
		isNumberLevel = int.TryParse(Application.loadedLevelName, out levelNumber);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The leading slash looks up root objects by name.
		animDown = transform.Find("/AnimationDown");
		animUp = transform.Find("/AnimationUp");

		// The name check avoids making a second Clouds when a root object with that name already
		// exists.
		if (!isNumberLevel && !transform.Find("/Clouds")) {

			var clouds = (GameObject)Instantiate(CloudsMenu, CloudsMenu.transform.position, transform.rotation);
			clouds.name = "Clouds";

		}

	}

	// Update is called once per frame

	void Update() {
 
		if (Input.GetMouseButtonDown(0)) {

			deltaPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

            // Reads the volume on every press, so changes made in settings apply immediately.
            audio.volume = PlayerPrefs.GetFloat("SfxVolume", 0.5f);

			// A zero-direction 2D raycast returns the collider under the point.
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition) , Vector2.zero);

			if(hit) {

				// Scroll and story text get MouseDown with the hit, sent to this object's
				// components; MouseUp is sent on every release.
				if (hit.transform.tag == "scroll" ||
					 hit.transform.tag == "storyText")
					SendMessage ("MouseDown", hit);

			}

			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition) , Vector2.zero);

			// if hit the object
			if (hit) {

				// Scale the selected button
				if (hit.transform.tag == "button" ||
				    hit.transform.tag == "book") {

					btn = hit.transform;
					// Shrinks the button to 95%; the release divides by 0.95 to restore it, for
					// example 1.0 to 0.95 and back to 1.0.
					btn.localScale = new Vector3 (btn.localScale.x * 0.95f,
				                               btn.localScale.y * 0.95f,
					                           btn.localScale.z * 0.95f);
					audio.Play ();
				}

				// A logo tap goes to nextLogo, unless a root Exit object is present.
				if (hit.transform.tag == "logo" && 
				    !transform.Find("/Exit"))
					NextScene (nextLogo, 0.9f);

				else if (hit.transform.tag == "selectSound")
					audio.Play ();
				
				// if moving
				else if (hit.transform.tag == "moving" && !targetSprite) {
		
					// Only one sprite can be dragged at a time; new presses are ignored while
					// targetSprite is set, including during its return window.
					targetSprite = hit.transform;
					letToMoveScript = targetSprite.GetComponent<LetToMove> ();
					// Cancels pending release timers from an earlier drag, so they cannot clear
					// this new target.
					CancelInvoke ("NullTheTarget");
					CancelInvoke ("NullTheTarget1");
					hitTransformParent = targetSprite.parent;

					// A sprite named "sprite" is detached from its parent and released
					// automatically after 2 s, even if it is still held.
					if (targetSprite.name == "sprite") {
           
						Invoke ("NullTheTarget", 2.0f);
                        targetSprite.parent = null;
						targetSprite.SendMessage ("ChangeValue");

					}


					minX = letToMoveScript.minX1; minY = letToMoveScript.minY1;
					maxX = letToMoveScript.maxX1; maxY = letToMoveScript.maxY1;

					posi = (Camera.main.ScreenToWorldPoint (Input.mousePosition)) - targetSprite.localPosition;
					posi.z = targetSprite.localPosition.z;
				}


				firstHitName = hit.transform.name;
				firstHitTag = hit.transform.tag;

			} else {

				firstHitName = string.Empty;
				firstHitTag = "Untagged";
			}

		}


		if (Input.GetMouseButtonUp(0)) {

			// For example, pressing at x=2 and releasing at x=-5 gives 7, which is above 6, so
			// NextLevel runs.
			deltaPos -= Camera.main.ScreenToWorldPoint (Input.mousePosition);

			// Swipes need a numbered scene, a hold under 40 frames and no drag; the else belongs
			// to the inner if, so values from -6 to 6 do nothing.
			if (swipeTime < 40 && isNumberLevel && !targetSprite)
				if (deltaPos.x > 6.0f)
					NextLevel ();
				else if (deltaPos.x < -6.0f)
					PrevLevel ();

			swipeTime = 0;

			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition) , Vector2.zero);

			SendMessage("MouseUp");

			// Enlarge the selected button
			if (btn) {
				btn.localScale = new Vector3 (btn.localScale.x / 0.95f,
				                              btn.localScale.y / 0.95f,
				                              btn.localScale.z / 0.95f);
				btn = null;
			}
		
			// Ends a drag by starting the return window, unless a return is already running.
			if (targetSprite && !returnTarget)
				NullTheTarget ();
		
			// if hit something
			if (hit) {

				secondHitName = hit.transform.name;
				secondHitTag = hit.transform.tag;

				// Check if hit the same object
				if (firstHitName != secondHitName ||
				    firstHitTag != secondHitTag)

					return;

				// Every handler runs in sequence, and each one tests its own names or tags against
				// hit.
				AboutButtons ();

				MenuButtons ();

				SceneButtons ();

				LevelMenuButtons ();

				SettingButtons ();

				SoundManageButtons ();

				if (hit.transform.name == "back")
					NextScene (PlayerPrefs.GetString ("PrevLevel"), 0.9f);

				else if (hit.transform.name == "exit") {

					exit = true;
					Destroy (quitObject);
					if (popUp.Length > 0 && popUp [iPopUp])
						popUp [iPopUp].gameObject.SetActiveRecursively(false);
					
					BroadcastMessage ("In");
					// Dividing by timeScale keeps the curtain at normal pace even after a pause
					// has set the scale to 0.00001.
					transform.FindChild ("Curtain").animation ["CurtainClose"].speed = 1.0f / Time.timeScale;
					transform.FindChild ("Curtain").animation.Play ("CurtainClose");

				} else if (hit.transform.tag == "story") {
          
					// The story object's name must be an integer string, because int.Parse throws
					// otherwise.
					hit.transform.SendMessageUpwards ("SelectStory", int.Parse(hit.transform.name));
					audio.Play ();

				} else if (hit.transform.name == "ok" || hit.transform.name == "no") {

					if (!rate) {

						EnableResume ();
						hitTransform = null;

						// With a quit popup open, ok/no removes it; otherwise it hides the current
						// popup.
						if (quitObject) {

							Destroy (quitObject);
							BroadcastMessage ("In");

						} else
							popUp[iPopUp].gameObject.SetActive (false);

					}

					else {

						rate = false;

						hitTransform.gameObject.SetActiveRecursively (false);
						hitTransform.gameObject.SetActive (true);
					}

				
				} else if (hit.transform.name == "disablePopUp") {

					// Hides the parent panel of this button and all of its children.
					hit.transform.parent.gameObject.SetActiveRecursively(false);

					EnableResume();
				}
			
			}

			else {

				secondHitName = string.Empty;
				secondHitTag = string.Empty;
			}
		}

		// if pressed the escape button
		if (Input.GetKeyDown (KeyCode.Escape))
			EscapeButton ();

		if (Input.GetMouseButton (0)) {

			swipeTime++;

			if (targetSprite && !returnTarget) {

            	Vector3 offset;

				// Pointer minus the grab offset gives the sprite's wanted position.
				offset = (Camera.main.ScreenToWorldPoint (Input.mousePosition) - posi);
				offset.z = targetSprite.localPosition.z;

				Vector3 v3 = targetSprite.localPosition;

				// Each axis is limited by rejection: a value outside the range leaves that axis
				// where it was, so the sprite stays at its last position inside the range.
				if (offset.x >= minX && offset.x <= maxX)
					v3.x = offset.x;
     
				if (offset.y >= minY && offset.y <= maxY)
					v3.y = offset.y;
     
				targetSprite.localPosition = v3;

			}     

		}
     
		// Reparents the sprite and moves it 20% of the remaining distance each frame toward its
		// parent's origin, for example x=10 becomes 8, then 6.4; sprites named story or thumb are
		// skipped.
		if (targetSprite && returnTarget && targetSprite.name != "story" && targetSprite.name != "thumb") {
         
            targetSprite.parent = hitTransformParent;
			targetSprite.localPosition = Vector3.Lerp (targetSprite.localPosition, 
			                                           new Vector3 (0, 0, targetSprite.localPosition.z), 
			                                           0.2F);

		}

	}

	void AboutButtons() {

		if (hit.transform.tag == "aboutButton")
			hit.transform.SendMessageUpwards ("SelectText", hit.transform.name);

	}

	void MenuButtons() {

		// Maps named menu buttons to scene loads, URLs or messages.
		if (hit.transform.name == "levelMenu")
			LevelMenu ();

		else if (hit.transform.name == "biography" || hit.transform.name == "changeSound")
			hit.transform.SendMessage ("OnTrig");

		else if (hit.transform.name == "web")
			Application.OpenURL (web);

		else if (hit.transform.name == "facebook")
			Application.OpenURL (facebook);

		else if (hit.transform.name == "rate")
			Application.OpenURL (ratePage);
		
		else if (hit.transform.name == "twitter")
			Application.OpenURL (twitter);
		
		else if (hit.transform.name == "cancelBiography") {

			audio.Play ();
			hit.transform.SendMessage ("OnTrig");

		}

		else if (hit.transform.name == "about")
			NextScene ("About", 0.9f);

		else if (hit.transform.name == "home")
			Home ();

		else if (hit.transform.name == "sounds")
			NextScene ("SoundManage", 0.9f);

		else if (hit.transform.name == "setting")
			NextScene ("Setting", 0.9f);

		else if (hit.transform.name == "social") {

			// half is broadcast whenever a popup or pause opens, and In when it closes.
			BroadcastMessage ("half");
			iPopUp = 0;
			popUp [iPopUp].gameObject.SetActiveRecursively (true);

			// Deactivating rate with its children and then reactivating rate alone leaves rate
			// active with its children hidden.
			popUp [iPopUp].transform.FindChild ("rate").gameObject.SetActiveRecursively (false);
			popUp [iPopUp].transform.FindChild ("rate").gameObject.SetActive (true);

		}
			
	}

	void SceneButtons() {

		if (hit.transform.name == "hideMenu")
			hit.transform.SendMessage ("Enable");

		else if (hit.transform.name == "storyButton")
			hit.transform.SendMessageUpwards("EnableButton", SendMessageOptions.DontRequireReceiver);
		
		else if (hit.transform.name == "changeLanguage") {

			hit.transform.GetChild(0).gameObject.SetActive(true);
			iPopUp = 0;

		}

		else if (hit.transform.name == "guide") {

			// Restarts the guide animation at normal speed and closes cancelBiography if it
			// exists.
			guide = true;
			hit.transform.animation.Stop ();
			hit.transform.animation [hit.transform.animation.clip.name].speed = 1;
			hit.transform.animation.Play ();

			if (transform.Find ("/cancelBiography"))
				transform.Find ("/cancelBiography").SendMessage ("OnTrig");

		} else if (hit.transform.name == "nextLevel")
			NextLevel ();

		else if (hit.transform.name == "prevLevel")
			PrevLevel ();

		else if (hit.transform.name == "pause") {

			EnablePause ();
			hit.transform.SendMessage ("Symbol");

		} else if (hit.transform.name == "resume")
			EnableResume ();

		else if (hit.transform.name == "persian")
			ChangeLanguage ("persian");

		else if (hit.transform.name == "english")
			ChangeLanguage ("english");

		else if (hit.transform.name == "arabic")
			ChangeLanguage ("arabic");

		else if (hit.transform.tag == "book") {

			hit.transform.SendMessageUpwards("ShowToolTips", int.Parse(hit.transform.name));
			hit.transform.SendMessageUpwards("CheckTotalBook");

		}

		// if hit a hidden text
		else if (hit.transform.tag == "hidden") {

			// The hidden object's name is a PlayerPrefs key that stays "false" until tapped; the
			// first tap stores "true", blocks other buttons, pauses and starts its animation, and
			// later taps do nothing.
			var s = PlayerPrefs.GetString (hit.transform.name, "false");

			if (s == "false") {

				transform.FindChild ("DisableButtons").collider2D.enabled = true;

				PlayerPrefs.SetString (hit.transform.name, "true");

				EnablePause ();
				BroadcastMessage ("DisableClose");

				hit.transform.SendMessage ("StartAnimation");
			}

		}

	}

	void LevelMenuButtons() {

		// the delete button
		if (hit.transform.name == "clear")
			hit.transform.SendMessage ("Enable");


        else if (hit.transform.name == "continue") {

            // Loads the scene stored under OnSelectLevel, or "1" if none is stored.
            var level = PlayerPrefs.GetString("OnSelectLevel", "1");
            NextScene(level, 0.9f);

        }

		else if (hit.transform.tag == "level") {
			audio.Play ();
			hit.transform.SendMessageUpwards ("SelectLevel", int.Parse(hit.transform.name));
		}

		else if (hit.transform.tag == "goToLevel") {

			// SelectedLevel is later read by confirmDelete to build the recording's path.
			PlayerPrefs.SetString ("SelectedLevel", hit.transform.name);

			audio.Play ();
			NextScene (hit.transform.name, 0.9f);

		}

		else if (hit.transform.tag == "chooseLevel") {

			audio.Play ();
			PlayerPrefs.SetString ("SelectedLevel", hit.transform.name);
			hit.transform.SendMessageUpwards ("GetLevel", int.Parse(hit.transform.name));
			hit.transform.SendMessageUpwards ("SetRecIcon" , SendMessageOptions.DontRequireReceiver);

		}

	}

	void SettingButtons() {

		// Here name "selectSound" opens popup 0, while objects tagged selectSound pick a sound.
		if (hit.transform.name == "selectSound") {

			iPopUp = 0;
			BroadcastMessage ("half");
			popUp [iPopUp].gameObject.SetActiveRecursively (true);

		} else if (hit.transform.tag == "selectSound") {

			PlayerPrefs.SetString ("SelectedSound", hit.transform.name);

			hit.transform.SendMessageUpwards ("Print", int.Parse (hit.transform.name));
			hit.transform.SendMessageUpwards ("SelectSound", int.Parse(hit.transform.name), SendMessageOptions.DontRequireReceiver);
             
		}

		else if (hit.transform.tag == "selectSound1")
			hit.transform.SendMessageUpwards ("Print1", int.Parse (hit.transform.name));

		else if (hit.transform.tag == "rate")
			hit.transform.SendMessageUpwards ("OnTrig", hit.transform.name);

        else if (hit.transform.name == "deleteAll") {

            BroadcastMessage("In");
            popUp[iPopUp].gameObject.SetActiveRecursively(false);
            // Removes the voice folder recursively, but only when a name is set and the folder
            // exists.
            if (voiceFolderName != string.Empty && Directory.Exists("/sdcard/" + voiceFolderName))
                Directory.Delete("/sdcard/" + voiceFolderName, true);
        }

		else if (hit.transform.name == "confirmSetting") {

			// Copies the pending values, whose keys end in 1, into the live keys, with 0.5 as the
			// default volume and "0" as the default sound.
			var storyVol1 = PlayerPrefs.GetFloat ("StoryVolume1", 0.5f);
			var musicVol1 = PlayerPrefs.GetFloat ("MusicVolume1", 0.5f);
			var sfxVol1 = PlayerPrefs.GetFloat ("SfxVolume1", 0.5f);
			var soundFile = PlayerPrefs.GetString ("SelectedSound1", "0");
			var defaultSound1 = PlayerPrefs.GetInt ("DefaultSound1", 0);

			PlayerPrefs.SetFloat ("StoryVolume", storyVol1);
			PlayerPrefs.SetFloat ("MusicVolume", musicVol1);
			PlayerPrefs.SetFloat ("SfxVolume", sfxVol1);
			PlayerPrefs.SetString ("SelectedSound", soundFile);
			PlayerPrefs.SetInt ("DefaultSound", defaultSound1);

		}

	}
	
	void SoundManageButtons() {

		// SoundManage
		if (hit.transform.name == "startRec") {

			hit.transform.SendMessageUpwards ("StartRec");
			hitTransform = hit.transform;

		}

		else if (hit.transform.name == "playRec")
			hit.transform.SendMessageUpwards ("PlayRec");

		else if (hit.transform.name == "pausePlay")
			hit.transform.SendMessageUpwards ("PausePlay");

		else if (hit.transform.name == "resumePlay")
			hit.transform.SendMessageUpwards ("ResumePlay");

		else if (hit.transform.name == "stopPlay")
			hit.transform.SendMessageUpwards ("StopPlay");

		else if (hit.transform.name == "pauseRec")
			hit.transform.SendMessageUpwards ("PauseRec");

		else if (hit.transform.name == "resumeRec")
			hit.transform.SendMessageUpwards ("ResumeRec");

		else if (hit.transform.name == "stopRec")
			hit.transform.SendMessageUpwards ("StopRec");

        else if (hit.transform.name == "confirmStartRec1") {
            
            // Uses the startRec button saved earlier, so startRec must have been tapped first.
            hitTransform.SendMessageUpwards("ConfirmStartRec1");
            hitTransform = null;
            BroadcastMessage("In");
            popUp[iPopUp].gameObject.SetActiveRecursively(false);
        }

        else if (hit.transform.name == "confirmDelete") {
           
            BroadcastMessage("In");

            levelIndex = PlayerPrefs.GetString("SelectedLevel");
            soundIndex = PlayerPrefs.GetString("SelectedSound");

            // For example, level 3 and sound 2 give /sdcard/, then the folder name, then
            // /Level3Sound2.wav.
            var fileInfo = new FileInfo("/sdcard/" + voiceFolderName + "/Level" + levelIndex + "Sound" + soundIndex +  ".wav");
            
            if (fileInfo.Exists)
                fileInfo.Delete();

            // Tells the level's record icons to refresh after the file is removed.
            transform.Find("/AnimationUp/StoryBackGround/Boarder").BroadcastMessage("SetRecIcon");

            popUp[iPopUp].gameObject.SetActiveRecursively(false);
        }

		else if (hit.transform.name == "delete") {

            iPopUp = 1;
			BroadcastMessage ("half");
			popUp [iPopUp].gameObject.SetActiveRecursively (true);

		}

	}

	void EscapeButton() {

		// Escape is resolved in priority order: ignored after exit, then clearing guide, then
		// closing popups while fade is set, then acting on backButton.
		if (exit)
			return;

		if (guide) {
			guide = false;
			return;
		}

		// when in fade
		if (fade) {

			// destroy the Quit popup
			if (quitObject)
				Destroy (quitObject);

			if (!rate) {

                Time.timeScale = 1;
				BroadcastMessage ("In");
				DisablePopUp ();
				fade = false;
				EnableResume ();

			} else {
			
                hitTransform.gameObject.SetActiveRecursively(false);
                hitTransform.gameObject.SetActive(true);
				rate = false;

			}

			return;

        }

        // when not in fade
        // dont have back button
        if (backButton == string.Empty) {
         
            // A second Escape closes the quit popup and restores time.
            if (quitObject) {
          
                Destroy (quitObject);
				Time.timeScale = 1;
                BroadcastMessage ("In");

            } else if (quit) {
           
                BroadcastMessage ("half");
				DisablePopUp();

                // Creates the quit popup under this object, centered and keeping its own z.
                quitObject = (GameObject)Instantiate (quit);
                quitObject.name = quit.name;
                quitObject.transform.parent = transform;
                quitObject.transform.localPosition = new Vector3 (0, 0, quitObject.transform.localPosition.z);

                // Nearly freezes time while the quit popup is shown.
                Time.timeScale = 0.00001f;

            } else {

                // With no quit prefab, Escape returns to the scene stored as PrevLevel.
                var back = PlayerPrefs.GetString ("PrevLevel");

                exit = true;
                NextScene (back, 0.9f);

            }
        } 

		else if (backButton == "home")
			Home ();

		else if (backButton == "levelMenu")
			LevelMenu ();	

	}

	// Load the next scene
	void NextScene(string nextScene, float timeToLoad) {

		// Invoke counts scaled time, so restoring the time scale makes the delayed load happen on
		// schedule.
		Time.timeScale = 1;

		// Enabling this collider blocks other buttons during the transition.
		if (transform.FindChild ("DisableButtons"))
			transform.FindChild ("DisableButtons").collider2D.enabled = true;

		nextScenetoLoad = nextScene;

		// Stores the current scene so that back buttons and Escape can return to it.
		PlayerPrefs.SetString ("PrevLevel", Application.loadedLevelName);
		PlayerPrefs.SetString ("NextLevel", nextScenetoLoad);

		if (animDown || animUp) {

			if (animDown)
				animDown.animation.Play ("Down");

			if (animUp)
				animUp.animation.Play ("Up");
		}

		if (quitObject)
			Destroy (quitObject);

		DisablePopUp();
		EndLevel();

		if (fade)
			EnableResume ();

		// The 0.9 or 1.5 s delay gives the exit animations time to play.
		Invoke("NextSceneLoad", timeToLoad);
	}

	void NextSceneLoad() {
		Application.LoadLevel (nextScenetoLoad);
	}

	// key back
	void Home() {

		// Setting exit makes Escape ignored for the rest of the transition.
		exit = true;
		NextScene ("Home", 0.9f);

	}

	// key back
	void LevelMenu() {

		exit = true;
		NextScene ("LevelMenu", 0.9f);
	}

    void OverWriteSound() {

        BroadcastMessage("half");
        iPopUp = 2;
        popUp[iPopUp].gameObject.SetActiveRecursively(true);

    }

	// Calls all the OnEndLevel functions
	void EndLevel() {

		// FindObjectsOfType returns only active objects, so inactive ones never receive
		// OnEndLevel.
		foreach (var g in (GameObject[])FindObjectsOfType(typeof(GameObject)))
			g.SendMessage("OnEndLevel", SendMessageOptions.DontRequireReceiver);

	}

	// Calls all the OnStartLevel Functions
	void StartLevel() {

		foreach (var g in (GameObject[])FindObjectsOfType(typeof(GameObject)))
			g.SendMessage("OnStartLevel", SendMessageOptions.DontRequireReceiver);

	}
	
	void NextLevel() {

		Time.timeScale = 1f;

		// Scene names are the build index plus or minus one, so numbered scenes must be named
		// after their build index; for example, index 5 with LevelCount 5 does not advance.
		var levelCount = PlayerPrefs.GetInt ("LevelCount");

		if (Application.loadedLevel < levelCount)
			NextScene ((Application.loadedLevel + 1).ToString(), 1.5f);

    }

	void PrevLevel() {

		Time.timeScale = 1f;

		// Build index 1 is the lowest level a swipe can reach.
		if (Application.loadedLevel > 1)
			NextScene ((Application.loadedLevel - 1).ToString(), 1.5f);

    }

	void NullTheTarget() {

		// This is the first stage of a release; NullTheTarget1 clears the target 0.5 s later in
		// scaled time.
		returnTarget = true;
		Invoke("NullTheTarget1", 0.5f);

    }

	void NullTheTarget1() {

		targetSprite = null;
		returnTarget = false;
	}

	void DisablePopUp() {

		// Null entries in the array are skipped.
		if (popUp.Length == 0)
			return;

        for (int i = 0; i < popUp.Length; i++) {

            if (popUp[i])
                popUp[i].gameObject.SetActiveRecursively(false);

		}
		
	}

	void EnablePause() {

		BroadcastMessage ("half");
		// Slows time almost to a stop and then tells every active object OnPause.
		Time.timeScale = 0.00001f;

		foreach (var g in (GameObject[])FindObjectsOfType(typeof(GameObject)))
			g.SendMessage ("OnPause", SendMessageOptions.DontRequireReceiver);

	}

	void EnableResume() {

		// Undoes EnablePause and the DisableButtons block, and then restores the time scale.
		if (transform.FindChild("DisableButtons"))
			transform.FindChild("DisableButtons").collider2D.enabled = false;

		foreach (var g in (GameObject[])FindObjectsOfType(typeof(GameObject)))
			g.SendMessage ("OnResume", SendMessageOptions.DontRequireReceiver);

		BroadcastMessage ("In");
		Time.timeScale = 1;

	}

	/// <summary>
	/// Sent by Danestani when every book has been found; it pauses and shows popup 0 with the other
	/// buttons blocked.
	/// </summary>
	void DanestaniPopUp() {

		transform.FindChild ("DisableButtons").collider2D.enabled = true;

		EnablePause ();

		iPopUp = 0;
		BroadcastMessage ("half");
		popUp [iPopUp].gameObject.SetActiveRecursively (true);

	}

	void ChangeLanguage(string language) {

		// Saves the choice first, so texts can read it later, and then asks every active object to
		// switch.
		PlayerPrefs.SetString("Language", language);

		// Send message to the texts to change the language
		foreach(var g in (GameObject[])FindObjectsOfType(typeof(GameObject)))
			g.SendMessage("SelectLanguage", language, SendMessageOptions.DontRequireReceiver);

	}
}
