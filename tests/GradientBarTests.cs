using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Wallet : MonoBehaviour
{
	public int coins;
}

public class GradientBarTests : SceneTest
{
	/// <summary>A scene with the TimeManager, which signs in to the portal, the banner and the caller's coins.</summary>
	static Wallet StartBanner(int gameCoins)
	{
		new GameObject("TimeManager").AddComponent<TimeManager>();
		new GameObject("Banner").AddComponent<GradientBar>();
		Wallet wallet = new GameObject("Wallet").AddComponent<Wallet>();
		wallet.coins = gameCoins;
		GradientBar.passVariableAccess("coins", wallet);
		Host.Frame();
		return wallet;
	}

	static GUI.Drawn Drawn(string content)
	{
		return GUI.drawn.FindLast(drawn => drawn.content == content);
	}

	[Fact]
	public void BannerScrollsTheStripAnimatesTheLogoAndReportsTheDomain()
	{
		StartBanner(0);
		Assert.Equal("Domain:" + Application.dataPath, GA.API.Quality.events.Last());
		Assert.NotNull(Drawn("moreGames"));
		Assert.Equal(800f, Drawn("overLay").position.width);
		// Screen.width is static, so it is set back to 800 after the narrower frame.
		Screen.width = 600;
		Host.Frame();
		Screen.width = 800;
		Assert.Equal(670f, Drawn("overLay").position.width);

		List<float> strip = new List<float>();
		// These stand for the two frames run before the loop, so rows[n - 1] is the logo's row in
		// the n-th frame of the test.
		List<int> rows = new List<int> { 13, 13 };
		for (int call = 0; call < 7400; call++)
		{
			Host.Frame();
			strip.Add(Drawn("").position.x);
			// texCoords.y divided by 1/13 gives the sprite row, 0 to 13.
			rows.Add((int)System.Math.Round(Drawn("miniLogo_Sprite").texCoords.y / 0.076923f));
		}
		int restart = strip.IndexOf(0f, 1);
		// The gradient moves left 1 px a frame and after -7387 comes back to 0.
		Assert.Equal(-7387f, strip[restart - 1]);
		Assert.Equal(-1f, strip[restart + 1]);
		// The row is 13 at frame 8, 12 at 9, 11 at 18 and 0 by 117, stays 0 up to frame 316 and
		// starts again at 12 in 317.
		Assert.Equal(new[] { 13, 12, 11, 0, 0, 12, 11 }, new[] { 8, 9, 18, 117, 316, 317, 326 }.Select(call => rows[call - 1]));
	}

	[Fact]
	public void ClicksOnTheLogoAndTheBarOpenThePortalPages()
	{
		StartBanner(0);
		int opened = FOG.API.urls.Count;
		Host.Frame(Host.Click("miniLogo_Sprite"));
		// A click at x 79 opens nothing and one at x 80 opens the tag page, so the bar's link
		// starts at 80.
		Host.Frame(Host.ClickAt(79, Screen.height - 20));
		Host.Frame(Host.ClickAt(80, Screen.height - 20));
		Assert.Equal(new[] { "http://www.freeonlinegames.com", "http://www.freeonlinegames.com/tag/unity" }, FOG.API.urls.Skip(opened));
	}

	[Fact]
	public void SpendTakesPortalCoinsUpTo200AndGivesAHundredGameCoinsEach()
	{
		FOG.API.GiveCoins(250, null);
		Wallet wallet = StartBanner(0);
		GradientBar.openFOG2GAME();
		Host.Frame();
		int before = FOG.API.user.coins;
		Host.Frame(Host.Click("HorizontalSlider", 0.999f));
		Host.Frame(Host.Click("spendButton"));
		Assert.Equal(CoinMenuState.NO_DISPLAY, GradientBar.menuState);
		// 0.999 of the slider's width picks 199 coins: 199 leave the portal and 199 × 100 = 19900
		// reach the wallet, before any portal answer.
		Assert.Equal(19900, wallet.coins);
		Host.Frame();
		// The portal's answers arrive only inside Frame, so the drop in user.coins is checked
		// after a further frame.
		Assert.Equal(before - 199, FOG.API.user.coins);
		GradientBar.menuState = CoinMenuState.FOG2GAME;
		Host.Frame();
		Assert.NotNull(Drawn("Coins: 0"));
	}

	[Fact]
	public void BankGivesThePortalWholeHundredsOfGameCoins()
	{
		Wallet wallet = StartBanner(250);
		GradientBar.openGAME2FOG();
		Host.Frame();
		int before = FOG.API.user.coins;
		Host.Frame(Host.Click("HorizontalSlider", 0.999f));
		Host.Frame(Host.Click("bankButton"));
		Host.Frame();
		// 250 game coins bank as 2 portal coins: only the whole 200 moves and 50 stay.
		Assert.Equal(50, wallet.coins);
		Assert.Equal(before + 2, FOG.API.user.coins);
	}

	[Fact]
	public void MenuButtonsMoveBetweenTheScreens()
	{
		StartBanner(0);
		int opened = FOG.API.urls.Count;
		GradientBar.openFOG2GAME();
		Host.Frame();
		Host.Frame(Host.Click("BACK"));
		Assert.Equal(CoinMenuState.MAIN_MENU, GradientBar.menuState);
		Host.Frame();
		Host.Frame(Host.Click("buyCoins"));
		Assert.Equal(new[] { "http://www.freeonlinegames.com/coins" }, FOG.API.urls.Skip(opened));
		// Clicking buyCoins keeps the main menu on screen, so its drawing still holds
		// converButton's position.
		Host.Frame(Host.Click("converButton"));
		Assert.Equal(CoinMenuState.FOG2GAME, GradientBar.menuState);
		Host.Frame();
		Host.Frame(Host.Click("BACK"));
		Host.Frame();
		Host.Frame(Host.Click("converCash"));
		Assert.Equal(CoinMenuState.GAME2FOG, GradientBar.menuState);
		Host.Frame();
		Host.Frame(Host.Click("closeButton"));
		Assert.Equal(CoinMenuState.NO_DISPLAY, GradientBar.menuState);
	}
}
