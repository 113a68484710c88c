using UnityEngine;

/// <summary>
/// A coin menu as GradientBar draws it: the rect where it stands and its textures.
/// </summary>
public abstract class MenuBase {

	public Rect _coinMenu;

	public Texture _menuBackground;
	public Texture closeButton;
	public Texture menuText;
	public Texture buyCoins;
	public Texture buyCoins_down;
	public Texture converButton;
	public Texture convertButton_over;
	public Texture converCash;
	public Texture converCash_over;
	public Texture convertBackground;
	public Texture spendButton;
	public Texture spendButton_over;
	public Texture cashBackground;
	public Texture bankButton;
	public Texture bankButton_over;

	public abstract void enter(MonoBehaviour owner);

	public abstract void closeMenu();
}
