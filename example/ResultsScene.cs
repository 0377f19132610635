// The example's scene: Results.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Built for level 6 or "results". abilityCalculate sits on the same object as winGame, and
	/// each text field gets its own GUIText object from Text.
	/// </summary>
	static void Results()
	{
		GameObject g = Obj("results");
		Add<abilityCalculate>(g);
		Add<AudioSource>(g).clip = new AudioClip { name = "expCount" };
		winGame w = Add<winGame>(g);
		w.speed = 300; w.expBootsSpeed = 1; w.expTextSpeed = 300;
		w.ClearRoundsTextObject = Text("ClearRounds");
		w.MaxComboTextObject = Text("MaxCombo");
		w.BonusExperienceTextObject = Text("BonusExperience");
		w.TotalExperienceTextObject = Text("TotalExperience");
		w.LVTextObject = Text("LV");
		w.VITTextObject = Text("VIT");
		w.STRTextObject = Text("STR");
		w.DEXTextObject = Text("DEX");
		w.AGITextObject = Text("AGI");
		w.ExpTextObject = Text("Exp");
		w.expBarObject = Obj("expBar", 0.3f, 0.2f);
		Add<GUITexture>(w.expBarObject).texture = Texture("expBar");
		// Inside Results, this local Effect hides the static Scenes.Effect. It makes a GUITexture
		// prefab, and callers keep only its transform.
		GameObject Effect(string name) { GameObject e = Obj(name); Add<GUITexture>(e).texture = Texture(name); return Prefab(e); }
		w.levelUpPrefab = Effect("levelUp").transform;
		w.abilityLvUpPrefab = Effect("abilityLvUp").transform;
	}
}
