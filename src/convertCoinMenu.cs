using UnityEngine;

/// <summary>
/// The menu that converts portal coins to game coins and back, in the middle of the screen.
/// </summary>
public class convertCoinMenu : MenuBase {

	public override void enter(MonoBehaviour owner)
	{
		// GradientBar draws the frame from x-10, 190 wide and 230 high.
		_coinMenu = new Rect((Screen.width-170)/2f, (Screen.height-230)/2f, 180, 230);

		_menuBackground = Resources.Load("_menuBackground") as Texture;
		closeButton = Resources.Load("closeButton") as Texture;
		menuText = Resources.Load("menuText") as Texture;
		buyCoins = Resources.Load("buyCoins") as Texture;
		buyCoins_down = Resources.Load("buyCoins_down") as Texture;
		converButton = Resources.Load("converButton") as Texture;
		convertButton_over = Resources.Load("convertButton_over") as Texture;
		converCash = Resources.Load("converCash") as Texture;
		converCash_over = Resources.Load("converCash_over") as Texture;
		convertBackground = Resources.Load("convertBackground") as Texture;
		spendButton = Resources.Load("spendButton") as Texture;
		spendButton_over = Resources.Load("spendButton_over") as Texture;
		cashBackground = Resources.Load("cashBackground") as Texture;
		bankButton = Resources.Load("bankButton") as Texture;
		bankButton_over = Resources.Load("bankButton_over") as Texture;
	}

	public override void closeMenu()
	{
		GradientBar.menuState = CoinMenuState.NO_DISPLAY;
	}
}
