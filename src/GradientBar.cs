/*
 * Draws a bar along the bottom of the screen: a solid backdrop, a gradient that scrolls left, a
 * stretched overlay, an animated logo sprite and a games button, with logo and bar clicks sent to
 * FOG.API.GoToURL. On top of the bar, DrawCoins shows a coin-exchange panel chosen by the static
 * menuState. That panel trades FOG coins from FOG.API.user against a game-side counter. The
 * counter is reached by reflection through variableName and coinClass, so passVariableAccess must
 * run before either conversion panel is shown. Each exchange calls refreshCoins, which fetches the
 * user again, and onGetUser stores it and resets the slider.
 */
using UnityEngine;

public class GradientBar : MonoBehaviour {

	Texture overLay;
	Texture miniLogo; 
	Texture coinBtn;
	Texture moreGamesBtn;
	GUISkin customSkin;

 public const bool COIN_DISABLED = true;
 public static bool coinDisabled = true;
	
	int uvAnimationTileX = 2;
	int uvAnimationTileY = 13;
	int framesPerSecond = 30;
	
	int[,] columns = new int[13,12];
	/// <summary>
	/// row and counter choose the logo sprite frame. row starts at 13 and counts down in the
	/// animation step of OnGUI.
	/// </summary>
	int column = 0;
	int row = 13;
	int counter = 0;

	/// <summary>
	/// gradientScroll is static, so the scroll offset carries over to any other instance and across
	/// scene loads.
	/// </summary>
	static int gradientScroll = 0;
	
	Texture2D gradient;
	Texture2D gradientReverse;

	/// <summary>
	/// hSliderValue is the amount on whichever exchange slider is showing. onGetUser puts it back
	/// to 0 after every refresh.
	/// </summary>
	static float hSliderValue = 0;

	MenuBase coinMenu = new convertCoinMenu();
	Texture _menuBackground;

	/// <summary>
	/// NO_DISPLAY hides the panel. MAIN_MENU, FOG2GAME and GAME2FOG each draw their own panel in
	/// DrawCoins.
	/// </summary>
	public static CoinMenuState menuState;
	/// <summary>
	/// Starts a user refresh, which also zeroes the slider, before the FOG-to-game panel opens.
	/// </summary>
	public static void openFOG2GAME()
	{
		refreshCoins(true);
		menuState = CoinMenuState.FOG2GAME;
	}
	public static void openGAME2FOG()
	{
		refreshCoins(true);
		menuState = CoinMenuState.GAME2FOG;
	}
	public static string variableName;
	public static UnityEngine.Object coinClass;
	/// <summary>
	/// Stores the name of a public instance field and the object that holds it. DrawCoins reads
	/// that field with Convert.ToInt32 and writes an int back to it, so the field has to hold a
	/// number.
	/// </summary>
	public static void passVariableAccess(string varName, UnityEngine.Object className)
	{
		variableName = varName;
		coinClass = className;
	}
	void Start()
	{
		menuState = CoinMenuState.NO_DISPLAY;
		moreGamesBtn = Resources.Load("moreGames") as Texture;
		overLay = Resources.Load("overLay") as Texture;
		coinBtn = Resources.Load("CoinBtn") as Texture;
		miniLogo = Resources.Load("miniLogo_Sprite") as Texture;
		customSkin = Resources.Load("GradientStyle") as GUISkin;

		// The gradient texture is created 10 pixels wide and set to bilinear filtering and
		// clamping, so the colors blend smoothly when it is stretched over the 7388-pixel strip.
		gradient = new Texture2D(10,1);
		gradient.SetPixel(1,1,new Color32(152,0,0,255));
		gradient.SetPixel(2,1,new Color32(255,153,0,255));
		gradient.SetPixel(3,1,new Color32(255,204,0,255));
		gradient.SetPixel(4,1,new Color32(153,204,0,255));
		gradient.SetPixel(5,1,new Color32(0,153,255,255));
		gradient.SetPixel(6,1,new Color32(0,0,204,255));
		gradient.SetPixel(7,1,new Color32(102,0,153,255));
		gradient.SetPixel(8,1,new Color32(152,0,0,255));
		gradient.SetPixel(9,1,new Color32(152,0,0,255));
		gradient.SetPixel(10,1,new Color32(152,0,0,255));
		
		gradient.filterMode = FilterMode.Bilinear;
		gradient.wrapMode = TextureWrapMode.Clamp;
		gradient.Apply();
		
		// gradientReverse is a single-color texture drawn under the scrolling strip to fill the
		// band behind it.
		gradientReverse = new Texture2D(1,1);
		gradientReverse.SetPixel(1,1,new Color32(152,0,0,255));
		gradientReverse.wrapMode = TextureWrapMode.Clamp;
		gradientReverse.Apply();
		
		coinMenu.enter(this);
		GA.API.Quality.NewEvent("Domain:"+Application.dataPath);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Unity calls OnGUI once for each GUI event, not once per frame. The scroll offset and the
	/// logo counter advance on every call.
	/// </summary>
	void OnGUI()
	{

		GUI.skin = customSkin;

		GUI.depth = 0;
		GUI.skin.textArea.normal.background = null;
		GUI.skin.textArea.active.background = null;

		GUI.DrawTexture(new Rect(0, Screen.height-50, 7388, 50),gradientReverse); 
		
		GUI.DrawTexture(new Rect(gradientScroll, Screen.height-50, 7388, 50),gradient); 
		
		// The strip moves one pixel left per call. After 7388 calls its offset would pass its own
		// width, so it wraps back to 0.
		gradientScroll--;
		if(gradientScroll==-7388)
		{
			gradientScroll=0;
		}
		
		// The overlay is at least 670 pixels wide and grows to the full screen width on wider
		// screens.
		int stretchToFill = 670;
		if(Screen.width>stretchToFill)
		{
			stretchToFill = Screen.width;
		}
		GUI.DrawTexture(new Rect(0, Screen.height-50, stretchToFill, 50),overLay,ScaleMode.StretchToFill,true,10); 

		Rect logoBtn = new Rect(5, Screen.height-45, 64, 45);
		
		
		// Every 9 calls row drops by one. From 13 it reaches 0 after 117 calls. At 0 the counter
		// is no longer reset at 9, so it climbs to 200, and the loop then restarts at row 12.
		counter = counter + 1;
		if(counter==9)
		{
			if(row>0)
			{
			row = row - 1 ;
			counter=0;
			}
		} else if(counter>=200){
			row = 12;
			counter=0;
		}
		// The sprite sheet holds 13 rows, each 0.076923 of its height. column 0 takes the left
		// half, so row 12 samples v from 0.923.
		GUI.DrawTextureWithTexCoords(logoBtn, miniLogo, new Rect(0.5f * column, 0.076923f * row, 0.45f, 0.076923f),true);
		
		Rect gamesBtn = new Rect((Screen.width-220), Screen.height-58, 260, 88);
		// coinBtnRect reaches from x 80 to the right edge, so a click almost anywhere on the bar
		// right of the logo opens the second link.
		Rect coinBtnRect = new Rect(80, Screen.height-58, Screen.width-80, 88);
		Rect closeBtnRect = new Rect(Screen.width-54, Screen.height-49, 54, 49);
		
		GUI.DrawTexture(gamesBtn,moreGamesBtn,ScaleMode.StretchToFill,true,10); 
		
		Event mBtnEvent = Event.current;
		
		if(mBtnEvent.type == EventType.MouseDown)
		{
			
			if(logoBtn.Contains(mBtnEvent.mousePosition))
			{
				FOG.API.GoToURL("http://www.freeonlinegames.com");
			}
			
			if(coinBtnRect.Contains(mBtnEvent.mousePosition))
			{
				FOG.API.GoToURL("http://www.freeonlinegames.com/tag/unity");
			}
			
			
		}
		// DrawCoins runs last so the exchange panel is drawn over the bar.
		DrawCoins();
	}

	void DrawCoins()
	{
		// Every visible state shares the frame and close button. Clicking close hands off to
		// coinMenu.closeMenu.
		if(menuState != CoinMenuState.NO_DISPLAY)
		{

		Rect menuCloseRect = new Rect(coinMenu._coinMenu.x+160, coinMenu._coinMenu.y+5, 15, 15);
		Rect menuFrame = new Rect(coinMenu._coinMenu.x-10, coinMenu._coinMenu.y, 190, 230);
		GUI.DrawTexture(menuFrame,coinMenu._menuBackground,ScaleMode.StretchToFill,true,10); 
		GUI.DrawTexture(menuCloseRect,coinMenu.closeButton,ScaleMode.StretchToFill,true,10); 
			
						Event mEvent = Event.current;
			
			
			if(mEvent.type == EventType.MouseDown)
			{
				
				if(menuCloseRect.Contains(mEvent.mousePosition))
				{
					coinMenu.closeMenu();
				} 
				
			}
		}


		if(menuState == CoinMenuState.MAIN_MENU)
		{
			Rect menuFrame = new Rect(coinMenu._coinMenu.x-10, coinMenu._coinMenu.y, 190, 230);
			GUI.DrawTexture(menuFrame,coinMenu.menuText,ScaleMode.StretchToFill,true,10); 
			Rect buyCoinsBtn = new Rect(coinMenu._coinMenu.x+13, coinMenu._coinMenu.y+160, 155, 63);

			
	
			Event mEvents = Event.current;
			// Each button swaps to its over texture while the pointer is inside its rectangle.
			if(buyCoinsBtn.Contains(mEvents.mousePosition))
			{				
				
				GUI.DrawTexture(buyCoinsBtn,coinMenu.buyCoins_down,ScaleMode.StretchToFill,true,10); 
			} else {
				GUI.DrawTexture(buyCoinsBtn,coinMenu.buyCoins,ScaleMode.StretchToFill,true,10); 
			}
			
			Rect convertCoins = new Rect(coinMenu._coinMenu.x+17, coinMenu._coinMenu.y+40, 137, 52);
			
			if(convertCoins.Contains(mEvents.mousePosition))
			{				
				
				GUI.DrawTexture(convertCoins,coinMenu.convertButton_over,ScaleMode.StretchToFill,true,10); 
			} else {
				GUI.DrawTexture(convertCoins,coinMenu.converButton,ScaleMode.StretchToFill,true,10); 
			}
			
			Rect convertCash = new Rect(coinMenu._coinMenu.x+17, coinMenu._coinMenu.y+103, 150, 52);
			
			if(convertCash.Contains(mEvents.mousePosition))
			{				
				GUI.DrawTexture(convertCash,coinMenu.converCash_over,ScaleMode.StretchToFill,true,10); 
			} else {
				GUI.DrawTexture(convertCash,coinMenu.converCash,ScaleMode.StretchToFill,true,10); 
			}
			
			if(mEvents.type == EventType.MouseDown)
			{
				if(buyCoinsBtn.Contains(mEvents.mousePosition))
				{
					FOG.API.GoToURL("http://www.freeonlinegames.com/coins");
				}				
				
				// Both conversion buttons switch state and refresh the user, so the slider opens
				// at 0 and the coin total is up to date.
				if(convertCoins.Contains(mEvents.mousePosition))
				{
					menuState = CoinMenuState.FOG2GAME;
					refreshCoins(true);
				}
				if(convertCash.Contains(mEvents.mousePosition))
				{
					menuState = CoinMenuState.GAME2FOG;
					refreshCoins(true);
				}
			}
			
		} else if(menuState == CoinMenuState.FOG2GAME)
		{
			Rect menuFrame = new Rect(coinMenu._coinMenu.x-10, coinMenu._coinMenu.y, 180, 210);
			GUI.DrawTexture(menuFrame,coinMenu.convertBackground,ScaleMode.StretchToFill,true,10); 
			
			GUIStyle myStyle = new GUIStyle();
			
			myStyle.normal.textColor = Color.white;
			
			myStyle.alignment = TextAnchor.MiddleCenter;
			// The slider maximum is the user's FOG coins, capped at 200. With 350 coins the slider
			// still stops at 200.
			float FOG2GAMECoins = FOG.API.user.coins;
			if(FOG2GAMECoins > 200)
			{
				FOG2GAMECoins = 200;
			}
			hSliderValue = GUI.HorizontalSlider (new Rect (coinMenu._coinMenu.x+10, coinMenu._coinMenu.y+97, 150, 20), hSliderValue, 0f, FOG2GAMECoins);
			GUI.Label(new Rect(coinMenu._coinMenu.x+85, coinMenu._coinMenu.y+75, hSliderValue.ToString().Length, 20), "Coins: "+((int)hSliderValue).ToString(), myStyle);
			
			// One FOG coin is worth 100 game coins. A slider at 3.7 shows "Coins: 3" and "= 300".
			GUI.Label(new Rect(coinMenu._coinMenu.x+85, coinMenu._coinMenu.y+110, hSliderValue.ToString().Length, 20), "= "+((int)hSliderValue*100).ToString(), myStyle);
			GUI.Label(new Rect(coinMenu._coinMenu.x+85, coinMenu._coinMenu.y+128, hSliderValue.ToString().Length, 20), "Game Coins", myStyle);
			
			Rect backBtn = new Rect(coinMenu._coinMenu.x+65, coinMenu._coinMenu.y+185, 50, 20);
			GUI.Label(backBtn, "BACK", myStyle);
			
			
			Event mEvents = Event.current;
			
			Rect spendButton = new Rect(coinMenu._coinMenu.x+17, coinMenu._coinMenu.y+145, 147, 40);
			
			if(spendButton.Contains(mEvents.mousePosition))
			{				
				GUI.DrawTexture(spendButton,coinMenu.spendButton_over,ScaleMode.StretchToFill,true,10); 
			} else {
				GUI.DrawTexture(spendButton,coinMenu.spendButton,ScaleMode.StretchToFill,true,10); 
			}
			
			if(mEvents.type == EventType.MouseDown)
			{
				if(backBtn.Contains(mEvents.mousePosition))
				{
					menuState = CoinMenuState.MAIN_MENU;
				}
				
				
				
				// Spending truncates the slider value, asks FOG.API.UseCoins for that many with
				// refreshCoins as callback, and then adds the amount times 100 to the reflected
				// field. A field at 500 with the slider at 2.9 becomes 700.
				if(spendButton.Contains(mEvents.mousePosition))
				{
					coinMenu.closeMenu();
					FOG.API.UseCoins((int)hSliderValue, refreshCoins);
					
					int coinCount = System.Convert.ToInt32(coinClass.GetType().GetField(variableName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(coinClass));
					coinClass.GetType().GetField(variableName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).SetValue(coinClass,coinCount+((int)hSliderValue*100));
				}
			}
		} else if (menuState == CoinMenuState.GAME2FOG)
		{

			// In this direction the slider runs from 0 up to the game-side counter read here, not
			// up to the FOG balance.
			int coinCount = System.Convert.ToInt32(coinClass.GetType().GetField(variableName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(coinClass));
			
			Rect menuFrame = new Rect(coinMenu._coinMenu.x-10, coinMenu._coinMenu.y, 180, 210);
			GUI.DrawTexture(menuFrame,coinMenu.cashBackground,ScaleMode.StretchToFill,true,10); 
			
			GUIStyle myStyle = new GUIStyle();
			
			myStyle.normal.textColor = Color.white;
			
			myStyle.alignment = TextAnchor.MiddleCenter;
			
			float FOG2GAMECoins = FOG.API.user.coins;
			if(FOG2GAMECoins > 200)
			{
				FOG2GAMECoins = 200;
			}
			hSliderValue = GUI.HorizontalSlider (new Rect (coinMenu._coinMenu.x+10, coinMenu._coinMenu.y+97, 150, 20), hSliderValue, 0f, coinCount);
			GUI.Label(new Rect(coinMenu._coinMenu.x+85, coinMenu._coinMenu.y+75, hSliderValue.ToString().Length, 20), "Cash: "+((int)hSliderValue).ToString(), myStyle);
			// Integer division rounds down, so 345 cash shows "= 3".
			GUI.Label(new Rect(coinMenu._coinMenu.x+85, coinMenu._coinMenu.y+110, hSliderValue.ToString().Length, 20), "= "+((int)hSliderValue/100).ToString(), myStyle);
			GUI.Label(new Rect(coinMenu._coinMenu.x+85, coinMenu._coinMenu.y+128, hSliderValue.ToString().Length, 20), "FOG Coins", myStyle);
			
			
			Rect backBtn = new Rect(coinMenu._coinMenu.x+65, coinMenu._coinMenu.y+185, 50, 20);
			GUI.Label(backBtn, "BACK", myStyle);
			
			
			Event mEvents = Event.current;
			
			Rect bankButton = new Rect(coinMenu._coinMenu.x+17, coinMenu._coinMenu.y+145, 147, 40);
			
			if(bankButton.Contains(mEvents.mousePosition))
			{	
				GUI.DrawTexture(bankButton,coinMenu.bankButton_over,ScaleMode.StretchToFill,true,10); 
			} else {
				GUI.DrawTexture(bankButton,coinMenu.bankButton,ScaleMode.StretchToFill,true,10); 
			}
			
			if(mEvents.type == EventType.MouseDown)
			{
				if(backBtn.Contains(mEvents.mousePosition))
				{
					menuState = CoinMenuState.MAIN_MENU;
				}
				
				
				
				if(bankButton.Contains(mEvents.mousePosition))
				{
					coinMenu.closeMenu();
					// Only whole hundreds are deducted. A slider at 345.6 truncates to 345, 3.45
					// floors to 3 and gives 300. GiveCoins receives 3 and a field at 1000 becomes
					// 700, leaving the 45 remainder in the game.
					double hSliderValueFixed = System.Math.Floor((int)hSliderValue/100d)*100d;
					FOG.API.GiveCoins((int)hSliderValue/100, refreshCoins);
					coinClass.GetType().GetField(variableName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).SetValue(coinClass,coinCount-((int)hSliderValueFixed));
				}
			}
		}
	}
	
	/// <summary>
	/// Ignores success and always requests the current user by id again, with onGetUser as
	/// callback. Its bool parameter lets it serve as the UseCoins and GiveCoins callback.
	/// </summary>
	public static void refreshCoins(bool success)
	{
		FOG.API.GetUser(FOG.API.user.userId, onGetUser);
	}
	
	/// <summary>
	/// Replaces the cached FOG.API.user, which the slider caps read, and zeroes the slider so a new
	/// panel does not open with a stale amount.
	/// </summary>
	public static void onGetUser(FOGUser user)

	{
		FOG.API.user = user;
		hSliderValue = 0;
	}
}
