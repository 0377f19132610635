// The example's scene: Upgrade.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Built for level 7 or "upgrade". Each stat text is a GUIText object from Text, and the four
	/// up-value texts become prefabs.
	/// </summary>
	static void Upgrade()
	{
		GameObject g = Obj("upgrade");
		Add<abilityCalculate>(g);
		upgradeController u = Add<upgradeController>(g);
		u.LVTextObject = Text("LV");
		u.attributePointsTextObject = Text("attributePoints");
		u.VITTextObject = Text("VIT");
		u.STRTextObject = Text("STR");
		u.DEXTextObject = Text("DEX");
		u.AGITextObject = Text("AGI");
		u.VITLvTextObject = Text("VITLv");
		u.STRLvTextObject = Text("STRLv");
		u.DEXLvTextObject = Text("DEXLv");
		u.AGILvTextObject = Text("AGILv");
		u.upVITValueTextPrefab = Prefab(Text("upVITValueText"));
		u.upSTRValueTextPrefab = Prefab(Text("upSTRValueText"));
		u.upDEXValueTextPrefab = Prefab(Text("upDEXValueText"));
		u.upAGIValueTextPrefab = Prefab(Text("upAGIValueText"));
		u.clickSoundBox = SoundBox("clickSound");
		u.confirmSoundBox = SoundBox("confirmSound");
		u.upButtonSkin = Skin("up");
		u.downButtonSkin = Skin("down");
		u.buttonSkin = Skin("button");
		u.buttonSkinFontSize = 0.02f; u.buttonSkinContentOffset = new Vector2(0, 0.002f);
		// "+" and "-" beside each stat's row, Confirm, Exit and Reset along the bottom.
		u.VITupButtonX = u.STRupButtonX = u.DEXupButtonX = u.AGIupButtonX = 0.6f;
		// The up and down buttons form two columns at x 0.6 and 0.7. With a width of 0.05, this
		// leaves 0.05 between the columns.
		u.VITdownButtonX = u.STRdownButtonX = u.DEXdownButtonX = u.AGIdownButtonX = 0.7f;
		// Rows step by 0.12 from 0.3 to 0.66, and a height of 0.1 leaves 0.02 between rows.
		u.VITupButtonY = u.VITdownButtonY = 0.3f;
		u.STRupButtonY = u.STRdownButtonY = 0.42f;
		u.DEXupButtonY = u.DEXdownButtonY = 0.54f;
		u.AGIupButtonY = u.AGIdownButtonY = 0.66f;
		u.VITupButtonWidth = u.STRupButtonWidth = u.DEXupButtonWidth = u.AGIupButtonWidth = 0.05f;
		u.VITdownButtonWidth = u.STRdownButtonWidth = u.DEXdownButtonWidth = u.AGIdownButtonWidth = 0.05f;
		u.VITupButtonHeight = u.STRupButtonHeight = u.DEXupButtonHeight = u.AGIupButtonHeight = 0.1f;
		u.VITdownButtonHeight = u.STRdownButtonHeight = u.DEXdownButtonHeight = u.AGIdownButtonHeight = 0.1f;
		// Reset, Confirm and Exit sit at x 0.1, 0.4 and 0.7, each 0.2 wide, which leaves 0.1
		// between them. At y 0.82 with height 0.1, the row ends at 0.92.
		u.resetButtonX = 0.1f; u.confirmButtonX = 0.4f; u.exitButtonX = 0.7f;
		u.resetButtonY = u.confirmButtonY = u.exitButtonY = 0.82f;
		u.resetButtonWidth = u.confirmButtonWidth = u.exitButtonWidth = 0.2f;
		u.resetButtonHeight = u.confirmButtonHeight = u.exitButtonHeight = 0.1f;
	}
}
