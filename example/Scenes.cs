// The example's scenes, built in code: only what the scripts look up or point to, with blank art and sound.
using System;
using UnityEngine;

public static partial class Scenes
{
	static readonly (int number, string name, Action build)[] table =
	{
		(0, "title", Title),
		(-1, "gameLoading", Loading),
		(1, "gameWorld", World),
		(3, "battle", Battle),
		(6, "results", Results),
		(7, "upgrade", Upgrade),
		(8, "VS", VS),
	};

	/// <summary>Builds the scene for a level number or name, as Application.LoadLevel asks.</summary>
	public static void Build(object level)
	{
		foreach (var scene in table)
			if (level.Equals(scene.number) || level.Equals(scene.name))
			{
				Engine.sceneName = (scene.number < 0 ? "" : scene.number + " ") + scene.name;
				scene.build();
				return;
			}
		throw new ArgumentException("no scene " + level);
	}

	// Helpers to build objects, prefabs and blank placeholders for art and sound.
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
	static GameObject Prefab(GameObject g) { return Engine.Prefab(g); }
	static Texture2D Texture(string name) { return new Texture2D { name = name }; }
	static Sprite Sprite(string name) { return new Sprite { name = name }; }
	static AnimationClip Clip(string name) { return new AnimationClip { name = name }; }
	static GUISkin Skin(string name) { return new GUISkin { name = name }; }

	/// <summary>An object that shows a text.</summary>
	static GameObject Text(string name)
	{
		GameObject g = Obj(name);
		Add<GUIText>(g);
		return g;
	}

	/// <summary>An object that only plays a sound (a blank clip).</summary>
	static GameObject Sound(string name, bool prefab = false)
	{
		GameObject g = Obj(name);
		Add<AudioSource>(g).clip = new AudioClip { name = name };
		return prefab ? Prefab(g) : g;
	}

	/// <summary>A sound prefab that removes itself once played (soundDestroy).</summary>
	static GameObject SoundBox(string name)
	{
		GameObject g = Sound(name, true);
		Add<soundDestroy>(g);
		return g;
	}

	static void Title()
	{
		GameObject title = Obj("title");
		Add<Collider>(title);
		touch t = Add<touch>(title);
		t.startAnim = Add<Animator>(Obj("startText"));
		t.katanaAnim = Add<Animator>(Obj("katana"));
		t.katanaAnim2 = Add<Animator>(Obj("katana2"));
		t.katanaSound = Sound("katanaSound");
		Add<LogoRotate>(Obj("logo")).speed = 30;
	}

	static void Loading()
	{
		GameObject background = Obj("gameLoadingBackground", 0.5f, 0.5f);
		Add<GUITexture>(background).texture = Texture("gameLoadingBackground");
		GameObject logo = Obj("gameLoadingLogo", 0.5f, 0.5f);
		Add<GUITexture>(logo).texture = Texture("gameLoadingLogo");
		gameLoadingResolution fit = Add<gameLoadingResolution>(Obj("gameLoading"));
		fit.gameLoadingBackground = background;
		fit.gameLoadingLogo = logo;
		GameObject icon = Obj("gameLoadingIcon");
		Add<GUITexture>(icon).texture = Texture("gameLoadingIcon");
		resolution r = Add<resolution>(icon);
		r.texture = icon;
		r.x = 0.85f; r.y = 0.05f; r.width = 0.1f; r.height = 0.1f;
		GameObject text = Obj("gameLoadingText");
		Add<GUIText>(text).text = "Loading...";
		textResolution tr = Add<textResolution>(text);
		tr.fontSize = 0.03f; tr.x = 0.7f; tr.y = 0.1f;
	}
}

/// <summary>
/// The example's stand-in for the banners' slide animations (animation clips in the original, not
/// code): from startX, slides the banner leftwards across the screen until its controller removes it.
/// </summary>
public class bannerSlide : MonoBehaviour
{
	public float startX, speed;

	void Start() { transform.position = new Vector3(startX, transform.position.y, transform.position.z); }

	void Update() { transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y, transform.position.z); }
}
