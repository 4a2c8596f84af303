/*
 * Runs the HUD for the stage whose stop flag lives in BusStop2, with a 120-second clock. Start
 * sets the starting overlay and camera button from the Auto or Manual pref, applies the sound
 * setting and wires the pads and buttons to MyPressEvent and MyClickEvent. Update shows the
 * overlays from the DashBoard prefs, writes the speed label and counts down until the lose panel
 * appears. The camera buttons here also switch the overlay textures directly, so the view changes
 * without waiting for Update.
 */
using UnityEngine;
[System.Serializable]
public class GamePlayPanal2 : MonoBehaviour {
	public GameObject frontCameraButton;
	public GameObject backCameraButton;
	public Camera outerCamera;
	public Camera dashBoardCamera;
	public GameObject mapCamera;
	public GameObject dashBoardTexture;
	public GameObject dashBoardTexture1;	
	public bool frontCam ;
	public bool backCam;
	public GameObject RacingPad;
	public GameObject ReversePad;
	public GameObject BrakePad;
	public GameObject PauseBtn;
	public GameObject PausePanal;
	public UILabel TimeLable;
	public UILabel SpeedLable;
	public GameObject LosePanal;
	/// <summary>
	/// These static clock fields survive scene loads, and LevelPanalClass sets them back to a full
	/// clock before loading the next level. Ttime starts at 120 because Mtime is initialized first.
	/// </summary>
	public static float barTime;
	public static float Mtime=120;
	public static float Ttime=Mtime;
	public GameObject TimeBar;
	public GameObject GamePanal;
	public static float speed;
	public GameObject AdsObj;
	public UISlider GearSlider;
	public UISlider TimeSlider;
	public GameObject bus;
	public GameObject adManager;
    public virtual void Start()
	{
		adManager = GameObject.FindGameObjectWithTag ("AdManager");
		adManager.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
		// Auto shows the main dashboard at once; Manual starts in the outer view with no overlay.
		// Either clears the other overlay's flag, which a past session may have left set.
		if(PlayerPrefs.GetInt("Auto")==1)
		{
			PlayerPrefs.SetInt("DashBoard",1);
			PlayerPrefs.SetInt("DashBoard1",0);
			dashBoardTexture.SetActive(true);
			frontCameraButton.SetActive(false);
			backCameraButton.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Manual")==1)
		{
			PlayerPrefs.SetInt("DashBoard",0);
			PlayerPrefs.SetInt("DashBoard1",0);
			frontCameraButton.SetActive(true);
			backCameraButton.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("SoundOff")==1)
		{
			PlayerPrefs.SetFloat("vol",0);
		}
		else if(PlayerPrefs.GetInt("SoundOn")==1)
		{
			// With SoundOn, volume is half the stored music level: music 0.6 gives 0.3. If neither
			// sound pref is 1, vol keeps its earlier stored value.
			PlayerPrefs.SetFloat("vol",PlayerPrefs.GetFloat("music")/2);
		}
		AudioListener.volume = PlayerPrefs.GetFloat("vol");
		BusStop2.BusHitted=false;
		PlayerPrefs.SetInt("AdsGamePlayIn",1);
		PauseBtn.SetActive(true);
		
		// Handlers tell buttons apart by GameObject name, so the pads and buttons need distinct
		// names.
		UIEventListener.Get(RacingPad).onPress=MyPressEvent;
		UIEventListener.Get(ReversePad).onPress=MyPressEvent;
		UIEventListener.Get(BrakePad).onPress=MyPressEvent;
		UIEventListener.Get(PauseBtn).onClick=MyClickEvent;
		UIEventListener.Get(PauseBtn).onClick=MyClickEvent;
		UIEventListener.Get(frontCameraButton).onClick=MyClickEvent;
		UIEventListener.Get(backCameraButton).onClick=MyClickEvent;
		
	}
	
	public virtual void Update()
	{
		
		// Overlay visibility is re-read from prefs every frame, so any writer of DashBoard or
		// DashBoard1 changes what shows here.
		if(PlayerPrefs.GetInt("DashBoard")==1)
		{
			dashBoardTexture.SetActive(true);
		}
		else
		{
			dashBoardTexture.SetActive(false);
		}
		if(PlayerPrefs.GetInt("DashBoard1")==1)
		{
			dashBoardTexture1.SetActive(true);
		}
		else
		{
			dashBoardTexture1.SetActive(false);
		}
		
		// The map camera is only switched on here. Pause and time-out switch it off directly.
		if(Time.timeScale==1)
			mapCamera.SetActive(true);
		// Speed is the rigidbody speed, rounded: 12.3 shows as 12.
		speed=Mathf.Round( bus.rigidbody.velocity.magnitude );
		SpeedLable.text=""+speed;
		// The clock stops while BusStop2 reports a hit or the game is frozen (timeScale 0).
		if(BusStop2.BusHitted==false && Time.timeScale!=0)
		{
			Ttime-=Time.deltaTime;
			barTime+=Time.deltaTime;
			TimeLable.text=""+Mathf.Round(Ttime);
			// Time out freezes the game, shows the lose panel, hides pause and asks the ad manager
			// for an interstitial, once, since the frozen game stops the clock.
			if(barTime>=Mtime)
			{
				GamePanal.SetActive(false);
				Time.timeScale=0;
				LosePanal.SetActive(true);
				mapCamera.SetActive(false);
				PlayerPrefs.SetInt("LosePanalOccur",1);
				PauseBtn.SetActive(false);
				adManager.SendMessage("ShowAdmobInterstitial",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				TimerMethod();
			}
		}
		
	}
	
	public virtual void TimerMethod()
	{
		// The slider shows the fraction of time left. With Mtime 120 and barTime 30 it reads
		// (120-30)/120 = 0.75.
		TimeSlider.sliderValue=1*(Mtime-(barTime))/Mtime;
	}
	
	/// <summary>
	/// The pressed flag is forwarded for both press and release, so the bus gets true, then false.
	/// Drive is checked before Reverse, and in Reverse the racing pad sends NotRace.
	/// </summary>
	public virtual void  MyPressEvent ( GameObject obj,  bool pressed  ){
		if(PlayerPrefs.GetInt("Drive")==1)
		{
			if(obj.name==RacingPad.name)
			{
				if(pressed)
				{
					bus.GetComponent<CarControl>().SendMessage("Race",pressed);
				}
				else
				{
					bus.GetComponent<CarControl>().SendMessage("Race",pressed);
				}
			}
			else if(obj.name==BrakePad.name)
			{
				if(pressed)
				{
					bus.GetComponent<CarControl>().SendMessage("Brake",pressed);
				}
				else
				{
					bus.GetComponent<CarControl>().SendMessage("Brake",pressed);
				}
			}
		}
		else if(PlayerPrefs.GetInt("Reverse")==1)
		{
			if(obj.name==RacingPad.name)
			{
				if(pressed)
				{
					bus.GetComponent<CarControl>().SendMessage("NotRace",pressed);
				}
				else 
				{
					bus.GetComponent<CarControl>().SendMessage("NotRace",pressed);
				}
			}
			else if(obj.name==BrakePad.name)
			{
				if(pressed)
				{
					bus.GetComponent<CarControl>().SendMessage("Brake",pressed);
				}
				else
				{
					bus.GetComponent<CarControl>().SendMessage("Brake",pressed);
				}
			}
		}
	}
	
	public  virtual void MyClickEvent( GameObject btn  ){
		// Pausing sets timeScale to 0, which stops Update's clock while it lasts.
		if(btn.name==PauseBtn.name){
			mapCamera.SetActive(false);
			GamePanal.SetActive(false);
			Time.timeScale=0;
			PausePanal.SetActive(true);
			adManager.SendMessage("ShowUnityAd",SendMessageOptions.DontRequireReceiver);
			
			
		}
		// The front camera sets only the current mode's flag and turns on its texture at once. The
		// other mode's flag is not cleared here.
		if(btn.name==frontCameraButton.name){
			frontCam = true;
			if(PlayerPrefs.GetInt("Auto")==1)
			{
				PlayerPrefs.SetInt("DashBoard",1);
				dashBoardTexture.SetActive(true);
				
			}
			
			if(PlayerPrefs.GetInt("Manual")==1)
			{
				
				PlayerPrefs.SetInt("DashBoard1",1);
				dashBoardTexture1.SetActive(true);
			}
			dashBoardCamera.enabled = true;
			outerCamera.enabled = false;
			frontCameraButton.SetActive(false);
			backCameraButton.SetActive(true);	
		}
		
		// The back camera clears both flags and hides both textures at once, then returns to the
		// outer camera and offers the front-camera button again.
		if(btn.name==backCameraButton.name){
			backCam =true;
			PlayerPrefs.SetInt("DashBoard",0);
			PlayerPrefs.SetInt("DashBoard1",0);
			dashBoardTexture1.SetActive(false);
			dashBoardTexture.SetActive(false);
			dashBoardCamera.enabled = false;
			outerCamera.enabled = true;
			frontCameraButton.SetActive(true);
			backCameraButton.SetActive(false);
		}
		
	}
}
