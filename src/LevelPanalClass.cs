/*
 * Handles the level-complete panel. Next mission advances the shared stop counter, refills both
 * HUD clocks, records the cleared level in PlayerPrefs and loads scene 6. Main menu loads scene 0,
 * and both paths restore normal time first.
 */
using UnityEngine;
[System.Serializable]
public class LevelPanalClass : MonoBehaviour {
	public GameObject LevelPanal;
	public GameObject btnNextMission;
	public GameObject MainMenuButton;
	public GameObject AdsObj;
	public GameObject sphere;
	public GameObject GamePanal;
	public GameObject adManager;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
    public virtual void Start()
	{
		adManager = GameObject.FindGameObjectWithTag ("AdManager");
		UIEventListener.Get(btnNextMission).onClick = MyCLickEvent;
		UIEventListener.Get(MainMenuButton).onClick = MyCLickEvent;
	}
	
	public virtual void Update()
	{
			
		
	}
	
	
	public  virtual void MyCLickEvent( GameObject btn  ){
		if(btn.name == btnNextMission.name)
		{
			GamePanal.SetActive(true);
			BusStop.num++;
            // The clock fields are static and survive the scene load. Without this reset, barTime
            // would already be at Mtime and the next level would lose at once.
            GamePlayPanal.Ttime = GamePlayPanal.Mtime;
            GamePlayPanal.barTime = 0;
            GamePlayPanal2.Ttime = GamePlayPanal2.Mtime;
            GamePlayPanal2.barTime = 0;
			
			// The counter is raised before this check. So num 7 becomes 8, which sets
			// LevelCleared8 and also turns on changeposition2 for the next block.
			if (PlayerPrefs.GetInt("changeposition")==1)
			{
				if (BusStop.num == 2)
				{
					PlayerPrefs.SetInt("LevelCleared2", 1);
				}else if (BusStop.num == 3)
				{
					PlayerPrefs.SetInt("LevelCleared3", 1);
					
				}else if (BusStop.num == 4)
				{
					PlayerPrefs.SetInt("LevelCleared4", 1);
				}else if (BusStop.num == 5)
				{
					
					PlayerPrefs.SetInt("LevelCleared5", 1);
				}else if (BusStop.num == 6)
				{
					PlayerPrefs.SetInt("LevelCleared6", 1);
					
				}else if (BusStop.num == 7)
				{
					
					PlayerPrefs.SetInt("LevelCleared7", 1);
				}else if (BusStop.num == 8)
				{
					
					PlayerPrefs.SetInt("LevelCleared8", 1);
					PlayerPrefs.SetInt("changeposition2", 1);
				}
			}
			
			
			
			// Once changeposition2 is set, levels 9 to 16 are recorded here. A num of 8 matches no
			// branch in this block.
			if (PlayerPrefs.GetInt("changeposition2")==1)
			{
				if (BusStop.num == 9)
				{
					GamePlayPanal2.Ttime = GamePlayPanal2.Mtime;
					GamePlayPanal2.barTime = 0;
					PlayerPrefs.SetInt("LevelCleared9", 1);
				}else if (BusStop.num == 10)
				{
					GamePlayPanal2.Ttime = GamePlayPanal2.Mtime;
					GamePlayPanal2.barTime = 0;
					PlayerPrefs.SetInt("LevelCleared10", 1);
					
				}else if (BusStop.num == 11)
				{
					PlayerPrefs.SetInt("LevelCleared11", 1);
				}else if (BusStop.num == 12)
				{
					PlayerPrefs.SetInt("LevelCleared12", 1);
					
				}else if (BusStop.num == 13)
				{
					
					PlayerPrefs.SetInt("LevelCleared13", 1);
				}else if (BusStop.num == 14)
				{
					PlayerPrefs.SetInt("LevelCleared14", 1);
					
				}else if (BusStop.num == 15)
				{
					
					PlayerPrefs.SetInt("LevelCleared15", 1);
				}else if (BusStop.num == 16)
				{
					
					PlayerPrefs.SetInt("LevelCleared16", 1);
				}
			}
			
			
			
			LevelPanal.SetActive(false);
			// timeScale persists across scene loads, so it is set back to 1 or the loaded scene
			// would start frozen.
			Time.timeScale=1;
			Application.LoadLevel(6);
			
			
		}
		else if(btn.name==MainMenuButton.name){
			Time.timeScale=1;
			Application.LoadLevel(0);
			
		}
		
	}
}
