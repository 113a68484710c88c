using UnityEngine;

public class BodyTrigger : MonoBehaviour {
	
	public static bool finish = false;
	public int level;
	private bool lastLevel;
	public float timeNeededForLevel = 0f;
	public bool timerActive = true;
	private bool saving;
	
	GameObject levelTimeText;
		
	/// <summary>
	/// Statics keep their values across scene loads, so both the finish and crash flags are cleared
	/// here to give each level a fresh start.
	/// </summary>
	void Start () {
		finish = false;
		Motorcycle_Controller.crash = false;
		levelTimeText = GameObject.Find("levelTimeText");
		// The loaded scene index 20 marks lastLevel, which decides whether a finish also submits
		// the total time as a score.
		if(Application.loadedLevel == 20){
			lastLevel = true;
		}
	}
	
	/// <summary>
	/// Any trigger entry stops the timer. Only a collider tagged Finish, reached while no crash is
	/// set, counts as finishing. Any other collider sets the shared crash flag the first time.
	/// </summary>
	void OnTriggerEnter(Collider obj){
		timerActive = false;
		if(obj.gameObject.tag == "Finish" && !Motorcycle_Controller.crash){
			finish = true;	
			// saving makes SaveLevelTime run on the first finish contact only, so later contacts
			// cannot overwrite the recorded time.
			if(!saving){
				SaveLevelTime();
				saving = true;
			}
			TimeManager.CalculateTotalTime();
			if(lastLevel){
				FOG.API.SubmitScore(TimeManager.totalTime, null);
			}
		}
		else{
			//if you hit a tagged "wall" you crash
			//but you only trigger the body trigger once with the first wall.
			if(!Motorcycle_Controller.crash){
				Motorcycle_Controller.crash = true;
				timerActive = false;
			}
		}
	}
	
	void FixedUpdate(){
		if(timerActive){
			// Time.deltaTime inside FixedUpdate gives the fixed step, so the timer grows by one
			// physics step per call.
			timeNeededForLevel += 1f * Time.deltaTime;
			levelTimeText.guiText.text = "Your time: "+timeNeededForLevel.ToString("00.00")+"s";
		}
	}
	
	void SaveLevelTime(){
		TimeManager.LevelTimes[level] = timeNeededForLevel;
		Debug.Log(TimeManager.LevelTimes[level]);
		TimeManager.saveMyTime = true;
	}
}
