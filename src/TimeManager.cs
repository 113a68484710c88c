using UnityEngine;

/// <summary>
/// Holds best times for 20 levels in static fields so they outlive scene loads. Slot i is stored
/// under the key levelTime(i+1).
/// </summary>
public class TimeManager : MonoBehaviour
{
	public static float[] LevelTimes = new float[20];
	public static float totalTime;

    private static bool m_created = false;

    public static bool saveMyTime = false;

    private JSONObject mySave;

    // Set once the stored times have loaded; saves wait for it so they can't overwrite them.
    private bool m_loaded = false;

    void Awake()
    {
        FOG.API.SetMode(APIMode.Live);

        string gameId = "YOUR_GAME_ID";
        string gameToken = "YOUR_GAME_TOKEN";
        string beaconUrl = "YOUR_BEACON_ID";

        // pass the API data to the sdk
        FOG.API.Initialise(gameId, gameToken, beaconUrl, OnAPIReady);
        FOG.API.setGameName("Dirt Bike 3D");
    }

    // Use this for initialization
    void Start()
    {
        mySave = new JSONObject();
        DontDestroyOnLoad(gameObject);

        // The first instance persists across scenes, and copies created by a later scene load
        // destroy themselves.
        if (!m_created)
        {
            // this is the first instance - make it persist
            DontDestroyOnLoad(gameObject);
            m_created = true;
        }
        else
        {
            // this must be a duplicate from a scene reload - DESTROY!
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Other code asks for a save by setting saveMyTime. The save then runs once on the next
        // frame after the storage has loaded.
        if (saveMyTime == true && m_loaded)
        {
            SaveData(mySave);
            saveMyTime = false;
        }
    }

    void OnAPIReady(bool success)
    {
        if (success == true) {
            Debug.Log("API ready success");

            // with an Already user we can then load the storage
            FOG.API.LoadStorage(OnStorageLoaded); }
        else {
            Debug.Log("API ready failed"); }
    }

    void OnStorageLoaded(JSONObject data)
    {

        for (int i = 0; i < 20; i++)
        {
            // A missing key loads as 0, and 0 means no time is recorded.
            if (data["levelTime" + (i+1)] != null) {
                LevelTimes[i] = (float)data["levelTime" + (i+1)].n; } 
            else {
                LevelTimes[i] = 0;
			}


        }
        // The loaded object is kept so that later saves write into it.
        mySave = data;
        m_loaded = true;
        Debug.Log(mySave);
    }

    public void SaveData(JSONObject data)
    {

        for (int i = 0; i < 20; i++)
        {
			if (data["levelTime" + (i+1)] == null)
			{
				data.AddField("levelTime" + (i+1), 0f);
			}
            // The stored value is replaced when it is 0 or larger than the current time. For
            // example, stored 42.5 with current 40 saves 40.
            if ((data["levelTime" + (i+1)].n > LevelTimes[i] || data["levelTime" + (i+1)].n == 0))
            {
                data["levelTime" + (i+1)].n = LevelTimes[i];
            }
        }
        FOG.API.SaveStorage(data, OnStorageSaved);
    }

    void OnStorageSaved(bool success)
    {
        if (success == true) {
            Debug.Log("Storage Updated");
            saveMyTime = false;
        }
        else {
            Debug.Log("Failed to update storage"); }
    }

    public static void CalculateTotalTime()
    {
        totalTime = 0;
        for (int i = 0; i < 20; i++)
        {
            totalTime += LevelTimes[i];
        }
    }

}
