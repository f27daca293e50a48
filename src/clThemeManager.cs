using UnityEngine;

/// <summary>
/// Menu colour themes. NextTheme moves to the next of a small built-in list and sets the static
/// colours the menus read.
/// </summary>
public class clThemeManager
{
	private static readonly Color[] cBUTTON_COLORS = { new Color(1f, 1f, 1f), new Color(0.55f, 0.8f, 1f), new Color(1f, 0.75f, 0.4f) };
	private static readonly Color[] cTEXT_COLORS   = { new Color(0.1f, 0.1f, 0.15f), new Color(0.05f, 0.15f, 0.35f), new Color(0.35f, 0.15f, 0.05f) };

	public static Color themeMenuButtonColor = cBUTTON_COLORS[0];
	public static Color themeMenuTextColor = cTEXT_COLORS[0];

	private static clThemeManager instance;

	private int pThemeIdx;

	public static clThemeManager GetInstance()
	{
		if (instance == null) instance = new clThemeManager();
		return instance;
	}

	public void NextTheme()
	{
		pThemeIdx = (pThemeIdx + 1) % cBUTTON_COLORS.Length;
		themeMenuButtonColor = cBUTTON_COLORS[pThemeIdx];
		themeMenuTextColor = cTEXT_COLORS[pThemeIdx];
	}
}
