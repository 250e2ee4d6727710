/*
 * Runs one drag race in a Unity scene: a slowed pre-race camera intro and a 3-2-1 countdown, then
 * a race against the clock that ends in a win or loss panel with shift and time statistics. Start
 * looks up the HUD objects, and Prematch chains timed Invoke calls (ok321, OkToStart, RaceStart)
 * that release the player and AI cars. Each frame Update drives the countdown, race clock, gear
 * and steering overrides, the shift light, shift grading with a boost, the wrong-way label and the
 * end-of-race checks. The static flags and raceresult are shared with other scripts, and
 * PlayerPrefs holds wins, best time and the sound setting across runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayManager : MonoBehaviour {

	public GameObject[] AIcars,Playercars;
	/// <summary>
	/// Static, so the chosen indexes outlive a scene reload; they pick which entries of Playercars
	/// and AIcars Start activates.
	/// </summary>
	public static int playerselected,AIselected;
	public static int rpm;
	/// <summary>
	/// Static flags read or set by other scripts: gameover starts the end-of-race camera in Update,
	/// finished makes Update record totaltimeint, and stopit holds the player car braked.
	/// </summary>
	public static bool OkStart,stopit,gameover,stopsound,finished;
	/// <summary>
	/// time is the countdown clock, started by ok321 and reset after 7 scaled seconds; blink is the
	/// shift-light phase, which blinkblank returns to 0; timetoend is the race clock, which only
	/// falls while timetoendbool is set.
	/// </summary>
	public float time,blink,timetoend;
	private Vector3 dir;
	/// <summary>
	/// currentpos keeps last frame's distance to target, so chk is the distance closed since then:
	/// positive while approaching, negative while moving away.
	/// </summary>
	public float currentpos,chk=1;
	public bool timego,oncee,timetoendbool,startrotatingcam;
	public Sprite red,blue,yellow,green;
	public GameObject gas,brake,gearup,geardown,RPM,KMH,pause,image,timelabel,target,buildingright,buildingleft,mirror,
	totalwins,perfectshift,goodshift,totaltime,besttime,topspeed;
	public Texture t3,t2,t1,tgo,winpanel,losepanel,nextbutton,restartbutton;
	public Material AImaterial;
	/// <summary>
	/// besttimeint begins at 90, the same value Awake stores as the first best time, so any real
	/// finish time below 90 replaces it.
	/// </summary>
	public int perfectshiftint=0,goodshiftint=0,totaltimeint=0,topspeedint=0,besttimeint=90;
	/// <summary>
	/// once latches shift grading so each gear change is graded a single time; StopNos sets it back
	/// to true.
	/// </summary>
	public bool  startnos = false,blinking,once1,once=true,freeze=false,flagtotatltime=true;

	/// <summary>
	/// Static, so it stays false for the rest of the process once Awake has seeded the best time,
	/// and later scene loads keep the stored value.
	/// </summary>
	public static bool flagfirst = true;
	/// <summary>
	/// 1 is set by Win and stops the time-out loss; 0 makes Update call Lost once; Start resets it
	/// to 2, which is neither.
	/// </summary>
	public static int raceresult=2;


	void Awake(){
		finished = false;
		// Only the first load in the process writes 90 here, so a best time stored by an earlier
		// run is overwritten once at startup.
		if(flagfirst)
		{
			PlayerPrefs.SetInt("Besttime",90);
			flagfirst = false;
		}
	}
	/// <summary>
	/// Every object found by name here must exist in the scene, because Update and guihide use
	/// these references without null checks.
	/// </summary>
	void Start () {
		stopsound = false;
		gameover=false;
		oncee=true;
		timetoendbool=false;
		startrotatingcam=false;
		gas = GameObject.Find("RCCCanvas").transform.FindChild("Gas").gameObject;
		brake =  GameObject.Find("RCCCanvas").transform.FindChild("Brake").gameObject;
		gearup = GameObject.Find("RCCCanvas").transform.FindChild("Right").gameObject;
		geardown = GameObject.Find("RCCCanvas").transform.FindChild("Left").gameObject;
		KMH = GameObject.Find("RCCCanvas").transform.FindChild("KMH").gameObject;
		RPM = GameObject.Find("RCCCanvas").transform.FindChild("RPM").gameObject;
		pause = GameObject.Find("RCCCanvas").transform.FindChild("NOS").gameObject;
		image = GameObject.Find("RCCCanvas").transform.FindChild("Image").gameObject;
		timelabel = GameObject.Find("UI Root").transform.FindChild("Timeleft").FindChild("Label").gameObject;

		mirror = Playercars[playerselected].transform.FindChild("Mirrors").gameObject;

		// The driving HUD stays hidden during the intro; the countdown's "go" window in Update
		// calls guishow.
		guihide();
		time=0;
		stopit=false;
		timego=false;
		AIcars[AIselected].SetActive(true);
		Playercars[playerselected].SetActive(true);
		OkStart=false;
		Prematch();
		raceresult =2;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Volume is only raised here, never lowered; soundbutton writes the same setting, which
		// takes effect on the next load.
		if(PlayerPrefs.GetInt("Sounds")==1)
		{
			AudioListener.volume = 1;
		}
		// Invoke runs on scaled time, and Prematch has just set timeScale to 0.7, so the ad
		// request comes after about 1.4 real seconds.
		Invoke("reqinterstitial",1);
		carcolorchange();
	}

	public void reqinterstitial(){
		GameObject.Find("GameManager").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

	}
	void Update () {

		// A zero totaltimeint means no finish yet and is skipped; otherwise a faster time, e.g. 28
		// against 90, is saved, and on any other frame the stored value is reloaded.
		if(besttimeint>totaltimeint && totaltimeint!=0)
		{
			PlayerPrefs.SetInt("Besttime",totaltimeint);
			besttimeint = totaltimeint;
		}
		else
		{
			besttimeint = PlayerPrefs.GetInt("Besttime");
		}




		// Gear overrides: below 30 the car is forced into gear 0, and inside the narrow open bands
		// 60–70, 120–130 and 170–175 into gears 1, 2 and 3; speeds outside these bands keep the
		// controller's gear.
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed <30){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear=0;
		}

		tweening();

		// The speed is cast to int only when it beats the record, so 151.8 is stored as 151.
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed > topspeedint)
		{
			topspeedint = (int)Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed;
		}






		// These labels on the game-over panel are rewritten on every frame, so they always show
		// the latest counters.
		totalwins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("TotalWins").ToString();
		perfectshift.GetComponent<UILabel>().text = perfectshiftint.ToString();
		goodshift.GetComponent<UILabel>().text = goodshiftint.ToString();
		topspeed.GetComponent<UILabel>().text = topspeedint +" Km/h";
		totaltime.GetComponent<UILabel>().text = totaltimeint + " Sec";
		besttime.GetComponent<UILabel>().text = PlayerPrefs.GetInt("Besttime") +" Sec";
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed < 70f && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed > 60f){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear=1;
		}
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed < 130f && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed > 120f){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear=2;
		}
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed < 175f && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed > 170f){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear=3;
		}

		// Mathf.Clamp(50,50,60) gives 50 and Mathf.Clamp(25,30,40) gives 30, so the steering angle
		// is 50 below 80 and 30 above it; at exactly 80 neither branch runs and the previous value
		// stays.
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed < 80f){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().highspeedsteerAngle=Mathf.Clamp(50,50,60);
		}
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed > 80f){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().highspeedsteerAngle=Mathf.Clamp(25,30,40);
		}
		Application.runInBackground=true;

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape pauses only in this scene and not while the intro or end-of-race camera is
			// active.
			if(SceneManager.GetActiveScene().name == "Highway1" && !startrotatingcam)
			{
				Gamepause();
			}
		}

		// Runs once per scene: with a 90 second clock, timetoend at 62.7 gives 90 - 62 = 28
		// seconds.
		if(finished)
		{
			if(flagtotatltime)
			{
				totaltimeint = 90-(int)timetoend;
				finished = false;
				flagtotatltime = false;
			}
		}
			
		if(timetoendbool){
			timetoend-=Time.deltaTime;
		}

		// When the clock runs out without a win, the loss panel is set up once (oncee), and full
		// brakes are held on the player car on every frame.
		if(timetoend < 0.1f && raceresult != 1)
		{
			// Stopping the clock leaves timetoend below 0.1, so this branch keeps running every
			// later frame and the brakes stay applied, while oncee limits Lost and showgameover to
			// one call.
			timetoendbool=false;
			if(oncee){
				Lost();
				showgameover();
			}
			oncee=false;
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().brakeInput=100;
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().Braking();
		}
		if(gameover==true){
			FindObjectOfType<RCC_Camera>().cameraMode=RCC_Camera.CameraMode.TPS;
			// The delay grows with speed so the car can slow first: at 150 the rotating camera
			// starts after 1.5 * 3 = 4.5 seconds. The call is queued again on each frame gameover
			// stays true.
			Invoke("Rotatethenshowgameover",(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed/100)*3);
			once1=true;

		}

		if(!startrotatingcam){
			// With last frame at 200.0 and now 200.5 from target, chk is -0.5; moving forward
			// (direction 1) then shows the label, and any approach hides it.
			chk = currentpos - Vector3.Distance(Playercars[playerselected].transform.position,target.transform.position);

			if(chk>=0){
				GameObject.Find("UI Root").transform.FindChild("Label").gameObject.SetActive(false);
			}

			if(chk<-0.01f && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().direction == 1 && !startrotatingcam)
			{
				GameObject.Find("UI Root").transform.FindChild("Label").gameObject.SetActive(true);
			}
			else if(gameover){
				GameObject.Find("UI Root").transform.FindChild("Label").gameObject.SetActive(false);
			}

			// Stored after the comparison so next frame's chk is measured against this frame's
			// distance.
			currentpos = Vector3.Distance(Playercars[playerselected].transform.position,target.transform.position);
		}


		if(timetoend <10){
			GameObject.Find("UI Root").transform.FindChild("Timeleft").FindChild("Label").gameObject.GetComponent<UILabel>().color = Color.red;
		}
		// The cast truncates, so 9.8 seconds shows as 9, already in red since it is below 10.
		GameObject.Find("UI Root").transform.FindChild("Timeleft").FindChild("Label").gameObject.GetComponent<UILabel>().text = "Time :" + (int)timetoend;
		
		blink+=Time.deltaTime;
		// The light blinks above 5500 rpm unless the car is in its top gear or the game is paused.
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().engineRPM > 5500f && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().totalGears - 1 != Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear && Time.timeScale >0){
			blinking=true;
		}
		else{
			image.SetActive(false);
			blinking=false;
		}

		// The light is on while blink is under 0.4, then off until blinkblank resets blink about
		// 0.1 seconds later, which starts the cycle again.
		if(blink < 0.4f && blinking == true){
			image.SetActive(true);
		}
		if(blink > 0.4f && blinking == true){
			Invoke("blinkblank",0.1f);
			image.SetActive(false);
		}

		if(timego == true){
			time+=Time.deltaTime;
		}
		// Textures follow the countdown clock: t2 after 2 s, t1 after 3 s, tgo and the HUD from
		// 4.5 to 5.5 s, fade-out after 4.8 s; Time.deltaTime is scaled, so these are seconds at
		// the intro's 0.7 time scale.
		if(time >7){
			timego=false;
			time=0;
		}
		if(time>2){
			GameObject.Find("UI Root").transform.FindChild("321").FindChild("Text").GetComponent<UITexture>().mainTexture=t2;
		}
		if(time>3){
			GameObject.Find("UI Root").transform.FindChild("321").FindChild("Text").GetComponent<UITexture>().mainTexture=t1;
		}
		if(time>4.5 && time < 5.5f){
			GameObject.Find("UI Root").transform.FindChild("321").FindChild("Text").GetComponent<UITexture>().mainTexture=tgo;
			guishow();
		}

		if(time >4.8f){
			GameObject.Find("UI Root").transform.FindChild("321").GetComponent<TweenAlpha>().PlayReverse();
		}
		// Held every frame, so the car stays braked and out of the player's control for as long as
		// stopit is set.
		if(stopit){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().canControl=false;
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().brakeInput = 100;
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().Braking();
		}

		//Shiftlables
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().engineRPM >6700 && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().engineRPM <7000)
		{
			if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().changingGear && once){
				startnos = true;
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").gameObject.GetComponent<TweenAlpha>().PlayForward();
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().color = Color.green;
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().text = "Perfect Shift";
				perfectshiftint +=1;
				Invoke("Hidelable",1f);
				Invoke("StopNos",1);
				once=false;
			}
			image.GetComponent<Image>().sprite = green;
		}
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().engineRPM >6300 && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().engineRPM <6700)
		{
			if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().changingGear && once){
				startnos = true;
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").gameObject.GetComponent<TweenAlpha>().PlayForward();
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().color = Color.yellow;
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().text = "Good Shift";
				goodshiftint +=1;
				Invoke("Hidelable",1f);
				Invoke("StopNos",0.5f);
				once=false;
			}
			image.GetComponent<Image>().sprite = yellow;
		}
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().engineRPM >=7000)
		{
			if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().changingGear && once){
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").gameObject.GetComponent<TweenAlpha>().PlayForward();
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().color = Color.blue;
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().text = "Late Shift";
				Invoke("Hidelable",1f);
				// Late and Early shifts still schedule StopNos, since it is what sets once back to
				// true for the next gear change.
				once = false;
				Invoke("StopNos",0.5f);
			}
			image.GetComponent<Image>().sprite = blue;
		}
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().engineRPM <6200)
		{
			if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().changingGear && once){
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").gameObject.GetComponent<TweenAlpha>().PlayForward();
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().color = Color.red;
				GameObject.Find("UI Root").transform.FindChild("Shiftlable").FindChild("Lable").gameObject.GetComponent<UILabel>().text = "Early Shift";
				Invoke("Hidelable",1f);
				once = false;
				Invoke("StopNos",0.5f);
			}
			image.GetComponent<Image>().sprite = red;
		}
		//Shiftlables



		if(startnos){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().boostInput=5f;
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().NOS();
		}
		// Handles a loss signalled through raceresult by other code, guarded by the same oncee
		// latch as the time-out loss.
		if(raceresult==0 && oncee==true){
			Lost();
			oncee=false;
		}

	}






	void FixedUpdate(){

		//Cam
		if(!startrotatingcam){
			// Resetting the follow distance each physics step undoes showgameover's distance of 10
			// unless the end camera is active.
			GameObject.Find("RCC_Car Camera").GetComponent<RCC_Camera>().distance=5.5f;
			GameObject.Find("RCC_Car Camera").GetComponent<RCC_Camera>().height=2;
		}

		//Cam ends

		if(startrotatingcam){

			// Also true during the intro, which sets startrotatingcam, so the 25 second check
			// keeps this turn for the end of the race; the car must have almost stopped, and
			// freeze ends the turn.
			if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().speed <=5 && freeze==false && Time.timeSinceLevelLoad >25)
			{
				// The camera turns 1 degree per physics step, upward in yaw when the right-hand
				// building is nearer and downward when the left-hand one is nearer, until
				// freezetrue fires about 3.5 seconds later.
				if(Vector3.Distance(Playercars[playerselected].transform.position,buildingright.transform.position) < Vector3.Distance(Playercars[playerselected].transform.position, buildingleft.transform.position))
				{
					if(GameObject.Find("RCC_Car Camera").transform.eulerAngles.y >0 || GameObject.Find("RCC_Car Camera").transform.eulerAngles.y < -10){
						GameObject.Find("RCC_Car Camera").transform.eulerAngles = new Vector3(0,GameObject.Find("RCC_Car Camera").transform.eulerAngles.y + 1,0);
						Invoke("freezetrue",3.5f);
					}
				}

				else if(Vector3.Distance(Playercars[playerselected].transform.position,buildingright.transform.position) > Vector3.Distance(Playercars[playerselected].transform.position, buildingleft.transform.position))
				{
					if(GameObject.Find("RCC_Car Camera").transform.eulerAngles.y >0)
					{
						GameObject.Find("RCC_Car Camera").transform.eulerAngles = new Vector3(0,GameObject.Find("RCC_Car Camera").transform.eulerAngles.y - 1,0);
						Invoke("freezetrue",3.5f);
					}
				}


			}	

			// While the camera is rotating, the player car is held at full brake, including
			// through the intro.
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().brakeInput=100;
		}
	}
	/// <summary>
	/// The end-of-race camera starts turning now, and the game-over panel appears 3.5 scaled
	/// seconds later.
	/// </summary>
	public void Rotatethenshowgameover(){
		startrotatingcam=true;
		Invoke("showgameover",3.5f);
	}
	public void freezetrue(){
		freeze=true;
	}

	public void Hidelable(){
		GameObject.Find("UI Root").transform.FindChild("Shiftlable").gameObject.GetComponent<TweenAlpha>().PlayReverse();
	}
	/// <summary>
	/// Clears the boost and reopens shift grading; scheduled by every graded shift.
	/// </summary>
	void StopNos(){
		Playercars[playerselected].GetComponent<RCC_CarControllerV3>().boostInput=0;
		startnos = false;
		once = true;
	}
	/// <summary>
	/// With timeScale at 0.7, ok321 after 6 and OkToStart after 11 scaled seconds arrive after
	/// about 8.6 and 15.7 real seconds; the AI stays disabled until RaceStart.
	/// </summary>
	public void Prematch(){
		AIcars[AIselected].GetComponent<RCC_AICarController>().enabled=false;
		Invoke("OkToStart",11);
		Invoke("ok321",6);
		Time.timeScale=0.7f;
		startrotatingcam=true;
	}

	void OkToStart(){
		// Swaps from the intro path camera to the chase camera and restores normal speed;
		// RaceStart follows 0.5 seconds later.
		GameObject.Find("New Camera Path").transform.FindChild("Camera").gameObject.GetComponent<Camera>().enabled=false;
		GameObject.Find("RCC_Car Camera").transform.FindChild("Pivot").FindChild("Camera").gameObject.GetComponent<Camera>().enabled=true;
		Invoke("RaceStart",0.5f);
		OkStart=true;
		startrotatingcam=false;
		Time.timeScale=1;
	}
	public void ok321(){
		timego=true;
		GameObject.Find("UI Root").transform.FindChild("321").GetComponent<TweenAlpha>().PlayForward();
		// Called on the player car's controller as the countdown begins.
		Playercars[playerselected].GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
	}
	/// <summary>
	/// Starts the race clock and the AI, then strengthens AIcars[0] by the stored win count: torque
	/// rises 50 per win, e.g. 3 wins give +150 torque and +6 max speed, and 16 or more wins give
	/// the cap of +800 and +40. With no wins the AI is left unchanged.
	/// </summary>
	public void RaceStart(){

		timetoendbool=true;
		AIcars[AIselected].GetComponent<RCC_AICarController>().enabled=true;




		if(PlayerPrefs.GetInt("TotalWins")==1)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=50;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=2;
		}
		if(PlayerPrefs.GetInt("TotalWins")==2)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=100;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=4;
		}
		if(PlayerPrefs.GetInt("TotalWins")==3)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=150;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=6;
		}
		if(PlayerPrefs.GetInt("TotalWins")==4)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=200;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=10;
		}
		if(PlayerPrefs.GetInt("TotalWins")==5)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=250;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=12;
		}
		if(PlayerPrefs.GetInt("TotalWins")==6)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=300;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=14;
		}
		if(PlayerPrefs.GetInt("TotalWins")==7)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=350;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=16;
		}
		if(PlayerPrefs.GetInt("TotalWins")==8)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=400;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=20;
		}
		if(PlayerPrefs.GetInt("TotalWins")==9)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=450;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=22;
		}
		if(PlayerPrefs.GetInt("TotalWins")==10)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=500;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=24;
		}
		if(PlayerPrefs.GetInt("TotalWins")==11)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=550;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=26;
		}
		if(PlayerPrefs.GetInt("TotalWins")==12)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=600;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=30;
		}
		if(PlayerPrefs.GetInt("TotalWins")==13)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=650;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=32;
		}
		if(PlayerPrefs.GetInt("TotalWins")==14)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=700;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=34;
		}
		if(PlayerPrefs.GetInt("TotalWins")==15)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=750;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=36;
		}
		if(PlayerPrefs.GetInt("TotalWins")>=16)
		{
			AIselected=0;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().engineTorque+=800;
			AIcars[AIselected].GetComponent<RCC_CarControllerV3>().maxspeed+=40;
		}

	}
	/// <summary>
	/// Raising raceresult to 1 stops the time-out branch in Update from turning this into a loss.
	/// </summary>
	public void Win(){
		PlayerPrefs.SetInt("TotalWins",PlayerPrefs.GetInt("TotalWins")+1);
		raceresult=1;

		GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("BG").gameObject.GetComponent<UITexture>().mainTexture = winpanel;
		GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Restart").gameObject.GetComponent<UITexture>().mainTexture = nextbutton;
		// The half speed stays in effect until a pause/resume or Mainmenu sets timeScale back to
		// 1.
		Time.timeScale = 0.5f;

		guihide();
		blinking=false;
	}

	public void Lost(){
		GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("BG").gameObject.GetComponent<UITexture>().mainTexture = losepanel;
		GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Restart").gameObject.GetComponent<UITexture>().mainTexture = restartbutton;

		guihide();
		Time.timeScale = 0.5f;
		blinking=false;
	}
	public void GearUp(){
		// An upshift starts only below the top gear and when no shift is already running; a car in
		// reverse (direction -1) goes to gear 0 instead.
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear < Playercars[playerselected].GetComponent<RCC_CarControllerV3>().totalGears - 1 && Playercars[playerselected].GetComponent<RCC_CarControllerV3>().changingGear == false){

			if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().direction != -1){
				Playercars[playerselected].GetComponent<RCC_CarControllerV3>().StartCoroutine("ChangingGear",Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear + 1);
			}else{
				Playercars[playerselected].GetComponent<RCC_CarControllerV3>().StartCoroutine("ChangingGear", 0);
			}
		}
	}
	public void GearDown(){
		// The check allows gear 0, so from gear 0 this requests gear -1.
		if(Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear >= 0){
			Playercars[playerselected].GetComponent<RCC_CarControllerV3>().StartCoroutine("ChangingGear",Playercars[playerselected].GetComponent<RCC_CarControllerV3>().currentGear-1);
		}
	}
	public void Restart(){
		AudioListener.volume=1;
		// Only these two scenes are reloaded; from any other scene Restart only resets the volume.
		if(SceneManager.GetActiveScene().name == "Highway1"){
			SceneManager.LoadScene("Highway1");
		}

		if(SceneManager.GetActiveScene().name == "DragLevel2"){
			SceneManager.LoadScene("DragLevel2");
		}
	}

	public void Gamepause(){
		guihide();
		// A time scale of 0 freezes the deltaTime clocks in Update and every pending Invoke until
		// resume.
		Time.timeScale=0;
		GameObject.Find("UI Root").transform.FindChild("PauseMenu").gameObject.GetComponent<TweenAlpha>().PlayForward();
		stopsound=true;
		AudioListener.volume=0;

	}
	public void resume(){
		Time.timeScale=1;
		GameObject.Find("UI Root").transform.FindChild("PauseMenu").gameObject.GetComponent<TweenAlpha>().PlayReverse();
		guishow();
		stopsound=false;
		AudioListener.volume=1;
	}
	public void quit(){
		Application.Quit();
	}
	public void Mainmenu(){
		// Time.timeScale is global and survives scene loads, so it is reset before leaving, and
		// the menu is loaded only from the two race scenes.
		Time.timeScale=1;
		AudioListener.volume=1;
		if(SceneManager.GetActiveScene().name == "Highway1" || SceneManager.GetActiveScene().name == "DragLevel2"){
			GameObject.Find("GameManager").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			SceneManager.LoadScene("MainMenu");
		}
		
	}
	public void guihide(){
		gas.SetActive(false);
		brake.SetActive(false);
		gearup.SetActive(false);
		geardown.SetActive(false);
		KMH.SetActive(false);
		RPM.SetActive(false);
		timelabel.SetActive(false);
		pause.SetActive(false);
	}
	public void guishow(){
		gas.SetActive(true);
		brake.SetActive(true);
		gearup.SetActive(true);
		geardown.SetActive(true);
		KMH.SetActive(true);
		RPM.SetActive(true);
		pause.SetActive(true);
		timelabel.SetActive(true);

	}
	public void blinkblank(){
		blink=0;
	}
	public void showgameover(){
		GameObject.Find("UI Root").transform.FindChild("Gameover").gameObject.GetComponent<TweenAlpha>().PlayForward();
		// The camera pulls back to 10, and FixedUpdate keeps that distance only while
		// startrotatingcam is true.
		GameObject.Find("RCC_Car Camera").GetComponent<RCC_Camera>().distance=10;
		stopsound=true;
		AudioListener.volume=0.5f;
	}


	public void soundbutton(){
		// The label text is the toggle state; any text other than "On" or "Off" makes the button
		// do nothing.
		if(GameObject.Find("UI Root").transform.FindChild("PauseMenu").FindChild("Label").gameObject.GetComponent<UILabel>().text == "On")
		{
			GameObject.Find("UI Root").transform.FindChild("PauseMenu").FindChild("Label").gameObject.GetComponent<UILabel>().text = "Off";
			soundoff();
		}

		else if(GameObject.Find("UI Root").transform.FindChild("PauseMenu").FindChild("Label").gameObject.GetComponent<UILabel>().text == "Off")
		{
			GameObject.Find("UI Root").transform.FindChild("PauseMenu").FindChild("Label").gameObject.GetComponent<UILabel>().text = "On";
			soundon();
		}

	}


	public void soundon(){
		PlayerPrefs.SetInt("Sounds",1);
	}
	public void soundoff(){
		PlayerPrefs.SetInt("Sounds",0);
	}

	public void carcolorchange(){
		// The int overload excludes its upper bound, so n is 1 to 9 and every case below can be
		// chosen.
		int n = Random.Range(1,10);
		Color c =Color.red;
		if(n==1){
			c = Color.red;
		}
		if(n==2){
			c = Color.gray;
		}
		if(n==3){
			c = Color.green;
		}
		if(n==4){
			c = Color.blue;
		}
		if(n==5){
			c = Color.black;
		}
		if(n==6){
			c = Color.cyan;
		}
		if(n==7){
			c = Color.magenta;
		}
		if(n==8){
			c = Color.white;
		}
		if(n==9){
			c = Color.yellow;
		}
		// The AI material is recoloured only with 1 to 16 wins; at 0 or above 16 it keeps its
		// current colour.
		if(PlayerPrefs.GetInt("TotalWins")==1){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==2){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==3){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==4){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==5){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==6){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==7){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==8){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==9){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==10){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==11){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==12){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==13){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==14){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==15){
			AImaterial.color=c;
		}
		if(PlayerPrefs.GetInt("TotalWins")==16){
			AImaterial.color=c;
		}
	}
	/// <summary>
	/// Chains the panel's scale tweens, each starting once the previous element reaches a scale of
	/// exactly 1: Topspeed, Totaltime, Besttime, Totalwins, Goodshift, then Perfectshift.
	/// Topspeed's own tween is not started here.
	/// </summary>
	public void tweening(){
		if(GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Topspeed").gameObject.GetComponent<Transform>().localScale.x == 1)
		{
			GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Totaltime").gameObject.GetComponent<TweenScale>().PlayForward();
		}
		if(GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Totaltime").gameObject.GetComponent<Transform>().localScale.x == 1)
		{
			GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Besttime").gameObject.GetComponent<TweenScale>().PlayForward();
		}
		if(GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Besttime").gameObject.GetComponent<Transform>().localScale.x == 1)
		{
			GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Totalwins").gameObject.GetComponent<TweenScale>().PlayForward();
		}
		if(GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Totalwins").gameObject.GetComponent<Transform>().localScale.x == 1)
		{
			GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Goodshift").gameObject.GetComponent<TweenScale>().PlayForward();
		}
		if(GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Goodshift").gameObject.GetComponent<Transform>().localScale.x == 1)
		{
			GameObject.Find("UI Root").transform.FindChild("Gameover").FindChild("Perfectshift").gameObject.GetComponent<TweenScale>().PlayForward();
		}


	}
}
