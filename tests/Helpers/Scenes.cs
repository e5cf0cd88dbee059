using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Builds the objects that the scripts under test look up, as the scene would hold them.
public static class Scenes
{
	static int placed;

	// The next free x on a line of objects, two units apart.
	public static float Spread() { return -100 + 2 * placed++; }

	// A scene object with a sprite and a box collider, each at its own place off the board.
	public static GameObject Obj(string name, Vector3? at = null)
	{
		var g = new GameObject(name);
		g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		g.AddComponent<BoxCollider>();
		g.AddComponent<BoxCollider2D>();
		g.transform.position = at ?? new Vector3(50 + 2 * placed++, 50, 0);
		return g;
	}

	public static GameObject Prefab(string name)
	{
		GameObject p = Host.Prefab(name);
		p.AddComponent<SpriteRenderer>();
		p.AddComponent<BoxCollider>();
		return p;
	}

	public static GameObject Camera(string name = "Main Camera")
	{
		var cam = new GameObject(name) { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(4, -4, -10);
		return cam;
	}

	// Inspector fields left empty get what the scene would hand them: the scene object of that
	// name, else a prefab or an asset named after the field.
	public static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) != null) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(script, GameObject.Find(f.Name) ?? Prefab(f.Name));
			else if (t == typeof(Transform)) f.SetValue(script, (GameObject.Find(f.Name) ?? Prefab(f.Name)).transform);
			else if (t == typeof(Sprite) || t == typeof(AudioClip)) { var a = (UnityEngine.Object)Activator.CreateInstance(t); a.name = f.Name; f.SetValue(script, a); }
			else if (t == typeof(Material)) f.SetValue(script, new Material { name = f.Name });
			else if (t == typeof(GUIText)) f.SetValue(script, new GameObject(f.Name).AddComponent<GUIText>());
		}
		return script;
	}

	public static readonly string[] BoardObjects =
	{
		"lives1", "lives2", "lives3", "lives4", "lives5", "options", "title1_in_game", "pause", "volume", "back_button",
		"achievements", "achievements2", "game1", "game2", "sec1", "sec2", "tochki", "min1", "min2", "square",
		"score1", "score2", "score3", "score4", "score5", "score6", "score7", "step_number_1", "step_number_2",
		"mask_1", "mask_2", "timebar_glow", "t0", "t1", "t2", "t3", "t4", "t5", "t6", "t7", "t8", "t9",
		"table", "bust_1", "bust_2", "bust_3", "bust_4",
	};

	// The game scene of the older version: the board's object with ray and its neighbours; ray
	// starts on the next frame.
	public static ray Board(params string[] more)
	{
		Host.Reset();
		Camera();
		foreach (string name in BoardObjects.Concat(more)) Obj(name);
		// The backdrop behind everything, so that a tap always lands on something.
		Obj("background", new Vector3(0, 0, 50)).transform.localScale = new Vector3(1000, 1000, 1);
		var game = new GameObject("game");
		game.AddComponent<AudioSource>();
		return Fill(game.AddComponent<ray>());
	}

	// A click on the GUI button of that text drawn in the last frame.
	public static void ClickGui(string text)
	{
		Rect r = Host.Buttons.First(b => b.Key == text).Value;
		var point = new Vector3(r.x + 5, Screen.height - r.y - 5, 0);
		Host.Pointer(point, true);
		Host.Frame();
		Host.Pointer(point, false);
		Host.Frame();
	}

	// A tap: pressed on the object for a frame, then released.
	public static void Tap(GameObject target)
	{
		Vector3 screen = UnityEngine.Camera.main.WorldToScreenPoint(target.transform.position);
		Host.Pointer(screen, true);
		Host.Frame();
		Host.Pointer(screen, false);
		Host.Frame();
	}
}

// The newer version's scenes: the menu with its map (menu_ray) and the finish screen (new_finish).
public static class NewScenes
{
	static readonly string[] MenuObjects = new[] { "add_heart", "back_button", "lv_num", "min1", "min2", "sec1", "sec2", "tochki",
		"tuner_1", "tuner_2", "orb_tuner_1", "orb_tuner_2", "vol_up", "vol_down", "vol_orb_1", "vol_orb_2", "arcade", "story",
		"lives_block", "soc_arr", "soc_bg", "soc_fb", "soc_sh", "soc_tw", "text_add", "volume", "game1", "game2", "shop_b", "options" }
		.Concat(Enumerable.Range(0, 10).Select(d => "t" + d)).Concat(Enumerable.Range(1, 5).Select(d => "lives" + d)).ToArray();

	// menu_ray sits on the camera, which slides to the map and back.
	public static menu_ray Menu(params string[] more)
	{
		Host.Reset();
		GameObject game = Scenes.Camera();
		game.transform.position = new Vector3(4.25f, 0, -10);
		foreach (string name in MenuObjects.Concat(more)) Scenes.Obj(name);
		game.AddComponent<AudioSource>();
		return Scenes.Fill(game.AddComponent<menu_ray>());
	}

	static readonly string[] FinishObjects = new[] { "blocker", "congratulations", "next_level", "replay", "try_again", "to_map",
		"share-soc", "sss1", "sss2", "sss3", "score_plashka_fin", "back_button_fin", "map", "close_fr_save", "menu_pop_fin" }
		.Concat(Enumerable.Range(0, 10).Select(d => "s" + d)).Concat(Enumerable.Range(1, 7).Select(d => "score_fin_" + d)).ToArray();

	public static new_finish Finish(params string[] more)
	{
		Host.Reset();
		Scenes.Camera();
		foreach (string name in FinishObjects.Concat(more)) Scenes.Obj(name);
		var game = new GameObject("finish");
		game.AddComponent<AudioSource>();
		return Scenes.Fill(game.AddComponent<new_finish>());
	}
}
