/*
 * Runs the main menu as one object that persists across scene loads and owns the menu music, the
 * banner ad and the UI panels. Awake and Start seed the "Flag" and "Sounds" PlayerPrefs keys, so a
 * first launch starts with sound on. Update re-finds the UI root, applies the "Sounds" preference
 * to AudioListener.volume and the settings label every frame, and handles Escape. The setting and
 * Exit handlers each close the other panel, tracked by settingbool and exitbool. Once Play clears
 * starting, FixedUpdate hides the banner and destroys this object when MainMenu is active again.
 */
using UnityEngine;
using System;

using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Stays true until Play loads the garage. FixedUpdate reads it to decide whether this object
	/// should be destroyed in MainMenu.
	/// </summary>
	public bool starting=true;
	public bool settingbool;
	public bool exitbool;
	public bool once;
	public static bool mainmenusound;
	public GameObject root;
	public GameObject ad;
	public GameObject BG;
	public GoogleMobileAdsDemoScript adsdemo;
	public Texture playclicked;
	public Texture settingclicked;
	public Texture exitclicked;

	public Texture playmain;
	public Texture settingmain;
	public Texture exitmain;
	
	public AudioClip menumusic;
	public static bool lvl1;
	public static bool lvl2;
	/// <summary>
	/// Indexed by gameselected in adsselected, so it needs at least nine entries, one for each
	/// value 0 to 8.
	/// </summary>
	public Texture[] games;
	/// <summary>
	/// Always 0 to 8, because the integer overload of Random.Range excludes its upper bound.
	/// </summary>
	public int gameselected;

	void Awake(){
			lvl1 = false;
			lvl2 = false;
		// Lets the menu music keep playing even if AudioListener.pause is set elsewhere.
		GetComponent<AudioSource> ().ignoreListenerPause = true;
		// Keeps this object, its music and its ad component alive across scene loads, which is why
		// Update branches on the active scene name.
		DontDestroyOnLoad (gameObject);
		starting = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if(SceneManager.GetActiveScene().name=="MainMenu")
		{
			root = GameObject.Find("UI Root");		
		}

		// On a first run the key is absent and reads as 0, so Start writes the default Sounds=1
		// and sets Flag to 1. Later launches keep the stored Sounds choice.
		if(PlayerPrefs.GetInt("Flag")!=1)
		{
		PlayerPrefs.SetInt("Flag",0);
		}
		ad.GetComponent<TweenAlpha> ().PlayForward ();
		gameselected = UnityEngine.Random.Range (0, 9);
	}
	
	// Use this for initialization
	void Start () {

		GetComponent<AudioSource>().Play();
	
		if(PlayerPrefs.GetInt("Flag")==0)
		{
			PlayerPrefs.SetInt("Sounds",1);
			PlayerPrefs.SetInt("Flag",1);
		}
	
		// The ads component must sit on this same GameObject. The banner is shown straight after
		// it is requested.
		adsdemo = GetComponent<GoogleMobileAdsDemoScript>();
		adsdemo.RequestBanner();

		adsdemo.bannerView.Show();
	}
	
	// Update is called once per frame
	void Update () {

		// The UI root belongs to the loaded scene, so after a scene change the old reference
		// compares false and is looked up again by name.
		if(!root)
		{
			root = GameObject.Find("UI Root");
		}



		// Music resumes only when the OnOff1 label reads "On", so turning music off through
		// music() sticks even though this check runs every frame.
		if (SceneManager.GetActiveScene().name == "MainMenu" && !GetComponent<AudioSource>().isPlaying) {
			if(root.transform.FindChild("Setting").FindChild("OnOff1").gameObject.GetComponent<UILabel>().text=="On")
			{GetComponent<AudioSource>().Play();}
		}
		
		Application.runInBackground=true;
		// This block already reverses the panel and clears settingbool, so the closesetting call
		// further down sees false in the same frame and does nothing.
		if (settingbool && Input.GetKeyUp(KeyCode.Escape)) {
			root.transform.FindChild("Setting").gameObject.GetComponent<TweenAlpha>().PlayReverse();
			root.transform.FindChild("MainMenuPanel").FindChild("Setting").gameObject.GetComponent<UITexture>().mainTexture=settingmain;
			settingbool=false;
			
		}
		if (exitbool && Input.GetKeyUp(KeyCode.Escape)) {
			root.transform.FindChild("Exit").gameObject.GetComponent<TweenAlpha>().PlayReverse();
			root.transform.FindChild("MainMenuPanel").FindChild("Exit").gameObject.GetComponent<UITexture>().mainTexture=exitmain;
			exitbool=false;
			
		}
		
		if (Input.GetKeyUp (KeyCode.Escape) && settingbool) {
			closesetting ();
		}
		if (Input.GetKeyUp (KeyCode.Escape) && exitbool) {
			closeexit ();
		}
		
		// With sound on, Highway1 restores full volume only while GamePlayManager.stopsound is
		// false. The menu forces its label to "On".
		if(PlayerPrefs.GetInt("Sounds")==1)
		{
		if (SceneManager.GetActiveScene().name == "Highway1" ) {
			if(GamePlayManager.stopsound==false){
				AudioListener.volume=1;}
			
			
		}
		if (SceneManager.GetActiveScene().name == "MainMenu" ) {
			root.transform.FindChild("Setting").FindChild("OnOff").gameObject.GetComponent<UILabel>().text = "On";
			AudioListener.volume=1;
		}
		}
		// Sound off mutes the global listener in every scene, overriding any volume set elsewhere.
		if(PlayerPrefs.GetInt("Sounds")==0)
		{
			AudioListener.volume=0;
			if (SceneManager.GetActiveScene().name == "MainMenu" ) {
				root.transform.FindChild("Setting").FindChild("OnOff").gameObject.GetComponent<UILabel>().text = "Off";
			}
		}


		// Refreshes the promo image each frame from the current gameselected.
		if (SceneManager.GetActiveScene().name == "MainMenu") {
			adsselected();
		}
		
		
		
		
	}
	
	void oncefalseit()
	{
		once = false;
	}
	
	
	void FixedUpdate()
	{
		// Runs only after Play has cleared starting. Returning to MainMenu then hides the banner
		// and destroys this persistent object.
		if (SceneManager.GetActiveScene().name == "MainMenu" ) {
			if(!starting){
			adsdemo.bannerView.Hide();
				Destroy(gameObject);
			}
		}
	}
	
	
	public void Play()
	{
		ad.GetComponent<TweenAlpha>().PlayReverse();
		root.transform.FindChild("MainMenuPanel").FindChild("Race").gameObject.GetComponent<UITexture>().mainTexture=playclicked;
		SceneManager.LoadScene ("Garage");
		starting=false;
		
	}
	/// <summary>
	/// The guard stops a second click from replaying the open tween. An open exit panel is closed
	/// so both panels are not shown together.
	/// </summary>
	public void setting()
	{
		ad.GetComponent<TweenAlpha>().PlayReverse();
		if(settingbool==false)
		{
		root.transform.FindChild("Setting").gameObject.GetComponent<TweenAlpha>().PlayForward();
		root.transform.FindChild("MainMenuPanel").FindChild("Setting").gameObject.GetComponent<UITexture>().mainTexture=settingclicked;
			settingbool=true;
		}
		if(exitbool==true)
		{
			root.transform.FindChild("Exit").gameObject.GetComponent<TweenAlpha>().PlayReverse();
			root.transform.FindChild("MainMenuPanel").FindChild("Exit").gameObject.GetComponent<UITexture>().mainTexture=exitmain;
			exitbool=false;
		}
	
	}
	public void closesetting()
	{
		if(settingbool==true)
		{
			root.transform.FindChild("Setting").gameObject.GetComponent<TweenAlpha>().PlayReverse();
			root.transform.FindChild("MainMenuPanel").FindChild("Setting").gameObject.GetComponent<UITexture>().mainTexture=settingmain;
			settingbool=false;
		}
	
	}
	public void closeexit()
	{
		if(exitbool==true)
		{
			root.transform.FindChild("Exit").gameObject.GetComponent<TweenAlpha>().PlayReverse();
			root.transform.FindChild("MainMenuPanel").FindChild("Exit").gameObject.GetComponent<UITexture>().mainTexture=exitmain;
			exitbool=false;
		}
		
	}
	public void moregames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Northwind+Apps");
	}
	public void Rateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.car.drag.race3d");
	}
	
	/// <summary>
	/// Opens the exit panel unconditionally and closes the settings panel if it is open.
	/// </summary>
	public void Exit()
	{
		ad.GetComponent<TweenAlpha>().PlayReverse();
		root.transform.FindChild("Exit").gameObject.GetComponent<TweenAlpha>().PlayForward();
		root.transform.FindChild("MainMenuPanel").FindChild("Exit").gameObject.GetComponent<UITexture>().mainTexture=exitclicked;
		exitbool=true;
		if(settingbool==true)
		{
			root.transform.FindChild("Setting").gameObject.GetComponent<TweenAlpha>().PlayReverse();
			root.transform.FindChild("MainMenuPanel").FindChild("Setting").gameObject.GetComponent<UITexture>().mainTexture=settingmain;
			settingbool=false;
		}
		
	}
	public void Yes()
	{
		// Application.Quit has no effect in the editor, but the log line still prints.
		Application.Quit ();
		print("Quit");
	}
	/// <summary>
	/// Hides the exit panel and restores the button texture. Unlike closeexit, it leaves exitbool
	/// unchanged.
	/// </summary>
	public void No()
	{
		root.transform.FindChild("Exit").gameObject.GetComponent<TweenAlpha>().PlayReverse();
		root.transform.FindChild("MainMenuPanel").FindChild("Exit").gameObject.GetComponent<UITexture>().mainTexture=exitmain;
	
	}
	public void soundon()
	{
		PlayerPrefs.SetInt("Sounds",1);
		mainmenusound=true;
	
	}
	
	public void soundoff()
	{
		PlayerPrefs.SetInt("Sounds",0);
		mainmenusound=false;
	}
	
	/// <summary>
	/// The label text itself holds the state. Any text other than "On" or "Off" leaves everything
	/// unchanged. In the menu, Update rewrites this label from the Sounds preference each frame.
	/// </summary>
	public void soundbutton()
	{
		if(root.transform.FindChild("Setting").FindChild("OnOff").gameObject.GetComponent<UILabel>().text=="On")
		{
			root.transform.FindChild("Setting").FindChild("OnOff").gameObject.GetComponent<UILabel>().text="Off";
			soundoff();
		}
		else if(root.transform.FindChild("Setting").FindChild("OnOff").gameObject.GetComponent<UILabel>().text=="Off")
		{
			root.transform.FindChild("Setting").FindChild("OnOff").gameObject.GetComponent<UILabel>().text="On";
			soundon();

		}
		
	}
	/// <summary>
	/// Music state lives only in the OnOff1 label and is not saved to PlayerPrefs.
	/// </summary>
	public void music()
	{
		if(root.transform.FindChild("Setting").FindChild("OnOff1").gameObject.GetComponent<UILabel>().text=="On")
		{
			root.transform.FindChild("Setting").FindChild("OnOff1").gameObject.GetComponent<UILabel>().text="Off";
			GetComponent<AudioSource>().Pause();
		}
		else if(root.transform.FindChild("Setting").FindChild("OnOff1").gameObject.GetComponent<UILabel>().text=="Off")
		{
			root.transform.FindChild("Setting").FindChild("OnOff1").gameObject.GetComponent<UILabel>().text="On";
			GetComponent<AudioSource>().Play();
		}

	}
	public void closead()
	{
		ad.GetComponent<TweenAlpha>().PlayReverse();
	}
	/// <summary>
	/// Both arrows draw a new random index rather than stepping, so the same game can come up
	/// again.
	/// </summary>
	public void rightad()
	{
		gameselected = UnityEngine.Random.Range (0, 9);
	}
	public void leftad()
	{
		gameselected = UnityEngine.Random.Range (0, 9);
	}
	/// <summary>
	/// Opens one fixed store page per index 0 to 8. Any other value opens nothing.
	/// </summary>
	public void downloadad()
	{
		if (gameselected == 0) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.flight.runner");
		}
		if (gameselected == 1) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.dragon.fear.run");
		}
		if (gameselected == 2) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.commando.camp.attack");
		}
		if (gameselected == 3) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.fortfield.commando.attack");
		}
		if (gameselected == 4) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.master.traffic.racer");
		}
		if (gameselected == 5) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.brick.breaker");
		}
		if (gameselected == 6) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.tank.war3d");
		}
		if (gameselected == 7) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.defence.attack");
		}
		if (gameselected == 8) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwind.apps.space.shooter.space.battle");
		}


	}
	public void adsselected()
	{
		// Only the iteration where i equals gameselected assigns a texture, so an out-of-range
		// value leaves the current image in place.
		for (int i=0; i<9; i++) {
				if (gameselected == i) {
				BG.GetComponent<UITexture>().mainTexture = games[i];
			}
		}
	}
}
