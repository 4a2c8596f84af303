/*
 * Runs the in-game HUD for a timed bus run. Start reads mode and sound choices from PlayerPrefs,
 * wires the pads and buttons to two handlers, and hides the banner through the object tagged
 * AdManager. Each frame, Update shows the dashboard overlays from the DashBoard and DashBoard1
 * prefs, writes the bus speed to a label and advances the countdown until time runs out. Button
 * clicks only rewrite those prefs and toggle cameras, so the overlays follow on the next Update.
 */
using UnityEngine;
[System.Serializable]
public class GamePlayPanal : MonoBehaviour {
	public GameObject frontCameraButton;
	public GameObject backCameraButton;
	public Camera outerCamera;
	public Camera dashBoardCamera;
	public  GameObject mapCamera;
	public GameObject dashBoardTexture;
	public GameObject dashBoardTexture1;	
	public bool frontCam ;
	public bool backCam;
	public GameObject RacingPad;
	public GameObject ReversePad;
	public  GameObject BrakePad;
	public GameObject PauseBtn;
	public GameObject PausePanal;
	public UILabel TimeLable;
	public UILabel SpeedLable;
	public GameObject LosePanal;
	/// <summary>
	/// barTime counts seconds up from 0 and Ttime counts down from Mtime. Both are static, so they
	/// keep their values across scene loads until LevelPanalClass resets them.
	/// </summary>
	public static float barTime;
	public static float Mtime=150;
	/// <summary>
	/// Static initializers run in declaration order, so Ttime starts at 150 because Mtime is set
	/// first.
	/// </summary>
	public static float Ttime=Mtime;
	public GameObject TimeBar;
	public GameObject GamePanal;
	public static float speed;
	public GameObject AdsObj;
	public UISlider GearSlider;
	public UISlider TimeSlider;
	public GameObject bus;
	public float temp;
	public GameObject adManager;
    public virtual void Start()
	{
		PlayerPrefs.SetInt("AutoSteer",1);
		adManager = GameObject.FindGameObjectWithTag ("AdManager");
		adManager.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
		// Auto starts on the main overlay and offers the back-camera button, while Manual starts
		// with both overlays off and offers the front-camera button. If neither pref is 1, the
		// stored flags and button states are left as they were.
		if(PlayerPrefs.GetInt("Auto")==1)
		{
			PlayerPrefs.SetInt("DashBoard",1);
			PlayerPrefs.SetInt("DashBoard1",0);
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
			// With SoundOn, volume is half the stored music level: music 0.8 gives 0.4. With
			// neither pref set, the old vol value stays.
			PlayerPrefs.SetFloat("vol",PlayerPrefs.GetFloat("music")/2);
		}
		AudioListener.volume = PlayerPrefs.GetFloat("vol");
		BusStop.BusHitted=false;
		PlayerPrefs.SetInt("AdsGamePlayIn",1);
		PauseBtn.SetActive(true);
		
		UIEventListener.Get(RacingPad).onPress=MyPressEvent;
		UIEventListener.Get(ReversePad).onPress=MyPressEvent;
		UIEventListener.Get(BrakePad).onPress=MyPressEvent;
		UIEventListener.Get(PauseBtn).onClick=MyClickEvent;
		UIEventListener.Get(frontCameraButton).onClick=MyClickEvent;
		UIEventListener.Get(backCameraButton).onClick=MyClickEvent;
		
	}
	
	public virtual void Update()
	{
		// Overlays are read from prefs every frame, so a flag written by MyClickEvent shows on the
		// next frame.
		if(PlayerPrefs.GetInt("DashBoard")==1)
		{
			dashBoardTexture.SetActive(true);
			Debug.Log("Dshboard one is working");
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
		if(Time.timeScale==1)
			mapCamera.SetActive(true);
		else
			mapCamera.SetActive(false);
		// Speed is twice the rigidbody speed, rounded: 12.3 shows as 25.
		speed=Mathf.Round( bus.rigidbody.velocity.magnitude * 2 );
		SpeedLable.text=" "+speed;
		// The clock stops while BusHitted is true or the game is frozen (timeScale 0).
		if(BusStop.BusHitted==false && Time.timeScale!=0)
		{
			Ttime-=Time.deltaTime;
			barTime+=Time.deltaTime;
			TimeLable.text=""+Mathf.Round(Ttime);
			// Time out freezes the game with timeScale 0, shows the lose panel and hides pause, so
			// play cannot resume from here and the block runs once.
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
		// The slider shows the fraction of time left. With Mtime 150 and barTime 30 it reads
		// (150-30)/150 = 0.8, and it reaches 0 at time-out.
		TimeSlider.sliderValue=1*(Mtime-(barTime))/Mtime;
	}
	
	/// <summary>
	/// Press and release both forward the pressed flag, so the bus gets true, then false. Drive is
	/// checked before Reverse, and in Reverse the racing pad sends NotRace instead of Race.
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
	
	/// <summary>
	/// Buttons are told apart by GameObject name, so these objects need distinct names. Each camera
	/// button hides itself and shows the other, so only the other view can be picked next.
	/// </summary>
	public  virtual void MyClickEvent( GameObject btn  ){
		if(btn.name==PauseBtn.name){
			mapCamera.SetActive(false);
			GamePanal.SetActive(false);
			Time.timeScale=0;
			
			PausePanal.SetActive(true);
			adManager.SendMessage("ShowUnityAd",SendMessageOptions.DontRequireReceiver);
			
			
		}
		if(btn.name==frontCameraButton.name){
			frontCam = true;
			if(PlayerPrefs.GetInt("Auto")==1)
			{
				PlayerPrefs.SetInt("DashBoard",1);
				PlayerPrefs.SetInt("DashBoard1",0);
			}
			
			if(PlayerPrefs.GetInt("Manual")==1)
			{
				PlayerPrefs.SetInt("DashBoard",0);
				PlayerPrefs.SetInt("DashBoard1",1);
			}
			dashBoardCamera.enabled = true;
			outerCamera.enabled = false;
			frontCameraButton.SetActive(false);
			backCameraButton.SetActive(true);
		
		}
		
		if(btn.name==backCameraButton.name){
			backCam =true;
			PlayerPrefs.SetInt("DashBoard",0);
			PlayerPrefs.SetInt("DashBoard1",0);
			dashBoardCamera.enabled = false;
			outerCamera.enabled = true;
			frontCameraButton.SetActive(true);
			backCameraButton.SetActive(false);
		}
		
	}
}
