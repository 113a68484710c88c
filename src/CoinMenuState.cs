/// <summary>
/// Which coin menu screen GradientBar shows.
/// </summary>
public enum CoinMenuState {
	NO_DISPLAY,
	MAIN_MENU,
	FOG2GAME,
	GAME2FOG
}
