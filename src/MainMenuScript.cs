/*
 * Drives the main menu with immediate-mode GUI. Awake and Start read the saved "SoundOff"
 * preference to set music and listener volume. Update handles the Escape key and rebuilds every
 * button rectangle from the current screen size each frame, and OnGUI draws whichever layer the
 * flags select. The flags mainSceen, helpbool, levelSelectBool and QuitMenu act as a small screen
 * state machine shared by both methods: Update changes them on Escape and OnGUI changes them on
 * button clicks. Sound state persists in PlayerPrefs, where 0, which is also what a missing key
 * returns, means sound on.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	private float adder;

	/// <summary>
	/// Real seconds since the previous Update in which the quit menu was open. It is measured with
	/// realtimeSinceStartup, so it keeps counting even when Time.timeScale is 0.
	/// </summary>
	public static float deltaTime;

	/// <summary>
	/// Static, so it survives scene reloads, and it only advances while the quit menu is open. The
	/// first frame after opening therefore measures the whole gap since the menu was last open,
	/// which can fire the pulse at once.
	/// </summary>
	private static float _lastframetime;

	public bool mainSceen = true;

	public Texture2D quitTexture;

	public Texture2D helpTexture;

	public GameObject BgMusic;

	public GUIStyle play;

	public GUIStyle nextBtn;

	public GUIStyle backBtn;

	public GUIStyle rateUs;

	public GUIStyle sound;

	public GUIStyle moreGames;

	public GUIStyle share;

	public GUIStyle levelSelcetion;

	public GUIStyle level1Unlocked;

	public GUIStyle levelLocked;

	public bool soundBool = true;

	public bool bikeSelectionBool;

	public Texture2D QuitMenuTexture;

	public GUIStyle YesBtn;

	public GUIStyle NoBtn;

	private bool QuitMenu;

	public Texture2D Title;

	private int levelNo;

	private bool levelSelectBool;

	public GUIStyle help;

	private Rect playBtn;

	private Rect MoreBtn;

	private Rect SoundBtn;

	private Rect shareBtn;

	private Rect YesRec;

	private Rect NoRec;

	private Rect helpBtn;

	private Rect levelSelectBtn;

	private Rect level1;

	private Rect level2;

	private Rect level3;

	private Rect shopBtn;

	private Rect rateusBtn;

	private Rect nextRect;

	private Rect backRect;

	private bool helpbool;

	private Rect helpScreenRect;

	private Rect pauseaddbuttonRect;

	private Rect smallerRect;

	private Rect biggerRect;

	public Texture2D dialogueTex;

	public Texture2D pauseaddtexture;

	public GUIStyle pauseaddbutton;

	private Rect addtextureRect;

	private bool invoking;

	private bool resize;

	private bool showPauseAd;

	private bool ispaused;

	/// <summary>
	/// Static, so the first Start in the process clears it and it stays false for every later visit
	/// to this menu.
	/// </summary>
	public static bool showInterstitial = true;

	private void Start()
	{
		if (GoogleAnalyticsV3.instance)
		{
			GoogleAnalyticsV3.instance.LogScreen("MainMenu");
			GoogleAnalyticsV3.instance.StartSession();
		}
		// Resets any slowed or frozen time scale carried over from a previous scene, since
		// Time.timeScale is global and other scripts such as MotorCamera change it.
		Time.timeScale = 1.0f;
		// Widths are fractions of screen width, and each height is that width times an image
		// aspect ratio. For example, on a 1280-wide screen the width is 153.6 and the height is
		// 153.6 * 67 / 200 = 51.456.
		pauseaddbuttonRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67 / 200);
		biggerRect = new Rect(Screen.width * 0.71f, Screen.height * 0.008f, Screen.width * 0.14f, Screen.width * 0.14f * 67 / 200);
		smallerRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67 / 200);
		addtextureRect = new Rect(Screen.width * 0.125f, 0f, Screen.width * 0.75f, Screen.width * 0.75f * 80 / 1024);
		if (showInterstitial)
		{
			showInterstitial = false;
		}
		// GetInt returns 0 for a missing key, so a fresh install starts with sound on. Awake runs
		// this same setup earlier in the object's life.
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			soundBool = true;
			sound.normal.background = (Resources.Load("soundON") as Texture2D);
			BgMusic.audio.Play();
			AudioListener.volume = 1f;
		}
		else
		{
			soundBool = false;
			AudioListener.volume = 0f;
			BgMusic.audio.Pause();
			sound.normal.background = (Resources.Load("soundOFF") as Texture2D);
		}
		bikeSelectionBool = false;
		helpScreenRect = new Rect(0f, 0f, Screen.width, Screen.height);
		levelSelectBool = false;
		QuitMenu = false;
		helpbool = false;
	}

	/// <summary>
	/// Swaps pauseaddbuttonRect between biggerRect and smallerRect on each call. Update calls it
	/// every half second of real time while the quit menu is open, which makes the button pulse.
	/// </summary>
	private void pulsePauseAdButton()
	{
		if (resize)
		{
			pauseaddbuttonRect = biggerRect;
			resize = false;
		}
		else
		{
			pauseaddbuttonRect = smallerRect;
			resize = true;
		}
	}

	private void Awake()
	{
		showPauseAd = false;
		ispaused = false;
		mainSceen = true;
		if (PlayerPrefs.GetInt("SoundOff") == 0)
		{
			soundBool = true;
			sound.normal.background = (Resources.Load("soundON") as Texture2D);
			BgMusic.audio.Play();
			AudioListener.volume = 1f;
		}
		else
		{
			soundBool = false;
			BgMusic.audio.Pause();
			AudioListener.volume = 0f;
			sound.normal.background = (Resources.Load("soundOFF") as Texture2D);
		}
		helpScreenRect = new Rect(0f, 0f, Screen.width, Screen.height);
		// Update replaces these values before the first OnGUI, and it uses different positions for
		// playBtn, MoreBtn, SoundBtn and helpBtn, so OnGUI draws with Update's layout.
		playBtn = new Rect(Screen.width * 0.78f, Screen.height * 0.7f, Screen.width * 0.22f, Screen.width * 0.22f * 85 / 275);
		shareBtn = new Rect(Screen.width * 0.85f, Screen.height * 0.46f, Screen.width * 0.15f, Screen.width * 0.15f * 64 / 209);
		rateusBtn = new Rect(Screen.width * 0.81f, Screen.height * 0.58f, Screen.width * 0.2f, Screen.width * 0.2f * 64 / 253);
		MoreBtn = new Rect(0f, Screen.height * 0.7f, Screen.width * 0.24f, Screen.width * 0.24f * 64 / 335);
		SoundBtn = new Rect(Screen.width * 0f, Screen.height * 0.58f, Screen.width * 0.2f, Screen.width * 0.2f * 64 / 281);
		helpBtn = new Rect(Screen.width * 0f, Screen.height * 0.46f, Screen.width * 0.15f, Screen.width * 0.15f * 64 / 194);
		YesRec = new Rect(Screen.width * 0.27f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.width * 0.2f * 75 / 275);
		NoRec = new Rect(Screen.width * 0.53f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.width * 0.2f * 75 / 275);
		level1 = new Rect(Screen.width * 0.25f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		level2 = new Rect(Screen.width * 0.45f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		level3 = new Rect(Screen.width * 0.65f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		levelSelectBtn = new Rect(Screen.width * 0.07f, Screen.height * 0.2f, Screen.width * 0.22f, Screen.width * 0.22f * 90 / 300);
	}

	private void Update()
	{
		// Escape toggles the quit dialog only while neither help nor level select is showing. This
		// check must come before the two below: if help were closed first, the same key press
		// would also open the quit dialog.
		if (Input.GetKeyDown(KeyCode.Escape) && !levelSelectBool && !helpbool)
		{
			QuitMenu = !QuitMenu;
		}
		if (QuitMenu)
		{
			// Accumulates real time so the pulse fires every 0.5 s. At 60 frames per second, adder
			// passes 0.5 after about 31 frames and then resets to 0.
			deltaTime = Time.realtimeSinceStartup - _lastframetime;
			_lastframetime = Time.realtimeSinceStartup;
			adder += deltaTime;
			if (adder > 0.5f)
			{
				Invoke("pulsePauseAdButton", 0f);
				adder = 0f;
			}
			// Mutes while the dialog is open, but only for players with sound on. A muted
			// preference is left as it is.
			if (PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 0f;
			}
		}
		// Runs on every frame the dialog is closed. It reapplies full volume for sound-on players
		// and clears the pause-ad flags.
		if (!QuitMenu)
		{
			if (PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 1f;
			}
			ispaused = false;
			showPauseAd = false;
		}
		if (Input.GetKeyDown(KeyCode.Escape) && levelSelectBool && !helpbool)
		{
			levelSelectBool = false;
			mainSceen = true;
		}
		if (Input.GetKeyDown(KeyCode.Escape) && !levelSelectBool && helpbool)
		{
			helpbool = false;
			mainSceen = true;
		}
		// Rects are rebuilt every frame from Screen.width and Screen.height so they follow
		// resolution or orientation changes. OnGUI runs after Update within a frame and reads
		// these values.
		YesRec = new Rect(Screen.width * 0.27f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.width * 0.2f * 75 / 275);
		NoRec = new Rect(Screen.width * 0.53f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.width * 0.2f * 75 / 275);
		level3 = new Rect(Screen.width * 0.65f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		level2 = new Rect(Screen.width * 0.45f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		level1 = new Rect(Screen.width * 0.25f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		playBtn = new Rect(Screen.width * 0.337f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.1f);
		shareBtn = new Rect(Screen.width * 0.85f, Screen.height * 0.46f, Screen.width * 0.15f, Screen.width * 0.15f * 64 / 209);
		rateusBtn = new Rect(Screen.width * 0.81f, Screen.height * 0.58f, Screen.width * 0.2f, Screen.width * 0.2f * 64 / 253);
		MoreBtn = new Rect(Screen.width * 0.415f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f);
		SoundBtn = new Rect(Screen.width * 0.376f, Screen.height * 0.365f, Screen.width * 0.2f, Screen.height * 0.1f);
		helpBtn = new Rect(Screen.width * 0.454f, Screen.height * 0.695f, Screen.width * 0.2f, Screen.height * 0.1f);
	}

	private void OnGUI()
	{
		// The main buttons are drawn only when no overlay is active, so they cannot be clicked
		// behind the help or quit screens.
		if (mainSceen && !QuitMenu && !levelSelectBool && !helpbool)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.8f), dialogueTex);
			if (GUI.Button(playBtn, string.Empty, play))
			{
				// Shows the large activity spinner and removes the banner before the scene load.
				// This needs a scene object named AdCallerObject that carries AdCallerScript;
				// otherwise Find returns null and the call throws.
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				GameObject.Find("AdCallerObject").GetComponent<AdCallerScript>().destroyBanner();
				Application.LoadLevel("bikeSelectLevel 2");
			}
			if (GUI.Button(MoreBtn, string.Empty, moreGames))
			{
				Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
			}
			if (GUI.Button(helpBtn, string.Empty, help))
			{
				helpbool = true;
			}
			if (GUI.Button(SoundBtn, string.Empty, sound))
			{
				// Each toggle writes the new state to PlayerPrefs, with 1 meaning off, so Awake,
				// Start and the quit dialog all read the same setting.
				if (soundBool)
				{
					soundBool = false;
					BgMusic.audio.Pause();
					sound.normal.background = (Resources.Load("soundOFF") as Texture2D);
					PlayerPrefs.SetInt("SoundOff", 1);
					AudioListener.volume = 0f;
				}
				else
				{
					soundBool = true;
					BgMusic.audio.Play();
					sound.normal.background = (Resources.Load("soundON") as Texture2D);
					PlayerPrefs.SetInt("SoundOff", 0);
					AudioListener.volume = 1f;
				}
			}
		}
		// The help image covers the whole screen and has no button. Update clears helpbool when
		// Escape is pressed.
		if (helpbool)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), helpTexture);
		}
		if (QuitMenu)
		{
			// Centres a dialog 0.7 of the screen wide, with its height taken from a 1020:452 image
			// ratio. On a 1280x720 screen that is 896 by about 397.1, placed at x 192 and y about
			// 161.5.
			GUI.DrawTexture(new Rect((Screen.width - Screen.width * 0.7f) / 2, (Screen.height - Screen.width * 0.7f * 452 / 1020) / 2, Screen.width * 0.7f, Screen.width * 0.7f * 452 / 1020), QuitMenuTexture);
			if (PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 0f;
			}
			if (GUI.Button(YesRec, string.Empty, YesBtn))
			{
				// Stores 1 in KnockOutLevel before quitting. ObjectController reads this key, and
				// a value of 1 hides none of its bikes.
				PlayerPrefs.SetInt("KnockOutLevel", 1);
				Application.Quit();
			}
			if (GUI.Button(NoRec, string.Empty, NoBtn))
			{
				// Restores volume only for sound-on players, undoing the mute applied while the
				// dialog was open.
				if (PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
				QuitMenu = false;
				mainSceen = true;
				ispaused = false;
				showPauseAd = false;
			}
		}
	}
}
