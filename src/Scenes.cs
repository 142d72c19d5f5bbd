/*
 * Builds each of the nine scenes in code and registers each builder with Engine under the name
 * that Application.LoadLevel is given. Engine's load clears the old objects, runs the builder,
 * then sends Awake and Start. The helpers build on one another: Make creates and places an object,
 * Picture and Label add a sprite or a text, Button, Panel and Shield add colliders, and Prefab
 * takes an object out of the scene so that scripts can Instantiate it. The store scenes share a
 * HUD through StoreFrame, and Wired copies values into scripts by field name, so a key that has no
 * matching public field is silently skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;

/// <summary>
/// The nine scenes, built in code as Unity's scene files would hold them: objects with their names,
/// tags, layers and colliders, the scripts on them and their wired fields. Art is a blank placeholder
/// named for its use.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// Registering a name a second time replaces its builder, because Engine stores builders in
		// a dictionary keyed by scene name.
		Engine.Register ("mainmenu", MainMenu);
		Engine.Register ("main", Run);
		Engine.Register ("gameover", GameOver);
		Engine.Register ("mainstorescene", MainStore);
		Engine.Register ("generic options scene", Options);
		// The three item scenes share one builder and differ only in kind, which names their card
		// art and texts.
		Engine.Register ("generic items scene", () => Items ("Bubble"));
		Engine.Register ("generic items scene1", () => Items ("Invincible"));
		Engine.Register ("generic items scene2", () => Items ("Magnet"));
		Engine.Register ("buy coins scene", BuyCoins);
	}

	static void MainMenu ()
	{
		// Eye returns the Camera, and the "MainCamera" tag is what Engine.MainCamera looks for.
		Eye ("Main Camera", 0, "MainCamera").gameObject.AddComponent<landscape> ();
		GameObject taptext = Label ("taptext", 0, 3.5f, "Tap to play").gameObject;
		taptext.AddComponent<blinkinglog> ();
		Button ("start", 0, 1.5f, "Start", "start");
		Button ("store", 0, -0.5f, "Store", "store");
		Button ("exit", 0, -2.5f, "Exit", "exit");
		// replay gets the GameObject of the blinking label, not its TextMesh.
		Make ("menu", 0, 0).AddComponent<replay> ().taptext = taptext;
	}

	/// <summary>The run: the player with its shields and explosion, the texts, and the spawner
	/// with its prefabs.</summary>
	static void Run ()
	{
		Eye ("Main Camera", 0, "MainCamera").gameObject.AddComponent<landscape> ();
		Picture ("background", 0, 0, "background").AddComponent<bgitem6> ();

		// The player has a sprite renderer but no sprite, and its looks are handed to plusmovement
		// through the three sprite fields below.
		GameObject player = Picture ("player", 0, -3, null);
		// Tags are compared as exact strings, so a script searching by tag must use this lowercase
		// "player".
		player.tag = "player";
		player.AddComponent<CircleCollider2D> ().radius = 0.5f;
		plusmovement runner = player.AddComponent<plusmovement> ();
		runner.sprite1 = Art ("player look 1");
		runner.sprite2 = Art ("player look 2");
		runner.sprite3 = Art ("player magnet look");
		runner.instantiatetimer = 10;
		// The child is created at the player's own point (0, -3), so the parent setter gives it a
		// zero local offset and it moves with the player.
		runner.invinciblechild = Picture ("invinciblechild", 0, -3, null, player);
		changinginvinciblesprite glow = runner.invinciblechild.AddComponent<changinginvinciblesprite> ();
		glow.sprite4 = Art ("invincible look 1");
		glow.sprite5 = Art ("invincible look 2");
		glow.sprite6 = Art ("invincible look 3");
		glow.sprite7 = Art ("invincible look 4");
		// Both shields are children of the player on layer 8, with 2D circles of radius 0.9 and
		// 1.0.
		runner.bubblechild = Shield ("bubblechild", 0.9f, player);
		runner.bubblechild.AddComponent<childbubble> ();
		runner.newbubblechild = Shield ("newbubblechild", 1.0f, player);
		runner.newbubblechild.AddComponent<newbubble> ();
		// Adding a ParticleSystem in this engine also adds a Renderer, so Look lists the explosion
		// as "particles".
		runner.explosion1 = Make ("explosion", 0, -3, parent: player);
		runner.explosion1.AddComponent<ParticleSystem> ();
		runner.explosion1.AddComponent<sortparticle> ();

		runner.score1 = Label ("score", -3, 4.5f, "Score:0");
		runner.score1.gameObject.AddComponent<layerSorting> ().SortingOrder = 5;
		runner.cointext = Label ("coins", 3, 4.5f, " Coin:0");
		// These two labels start empty, and scripts fill them in through runner's fields.
		runner.hiscoree = Label ("hiscore", -3, 4, "");
		runner.totalcoins = Label ("totalcoins", 3, 4, "");

		GameObject taptext = Label ("taptext", 0, 0, "Tap the player to start").gameObject;
		taptext.AddComponent<blinkinglog> ();
		Make ("controller", 0, 0).AddComponent<replay> ().taptext = taptext;

		spawninghurdles spawner = Make ("spawner", 0, 0).AddComponent<spawninghurdles> ();
		spawner.findplus = player;
		// The hurdle is taken out of the scene by Prefab before its script is added, so the script
		// never runs on the asset itself, only on copies.
		GameObject hurdle = Prefab ("hurdle", "minusenemy", 0.5f, null);
		// The hurdle's layer 9 is distinct from the shields' layer 8, and Instantiate carries the
		// layer over to each copy.
		hurdle.layer = 9;
		hurdlesmovement fall = hurdle.AddComponent<hurdlesmovement> ();
		fall.sprite1prefab = Art ("hurdle look 1");
		fall.sprite2prefab = Art ("hurdle look 2");
		// The field holds a Transform, so Instantiate of it returns the copy's Transform, found at
		// the same component index.
		spawner.prefab = hurdle.transform;
		GameObject coin = Prefab ("coin", "coin", 0.3f, null);
		coinmovement spin = coin.AddComponent<coinmovement> ();
		spin.sprite1coin = Art ("coin 1");
		spin.sprite2coin = Art ("coin 2");
		spawner.coinprefab = coin.transform;
		// Example: Background<bgitem>(1) makes a prefab named "bg1" with art "background 1" and
		// radius 0, so it gets no collider.
		spawner.arrbg = new [] { Background<bgitem> (1), Background<bgitem2> (2), Background<bgitem3> (3), Background<bgitem4> (4), Background<bgitem5> (5) };
		GameObject star = Prefab ("inviciblestar", "inviciblestar", 0.4f, null);
		invinciblebonus shine = star.AddComponent<invinciblebonus> ();
		shine.sprite8 = Art ("star 1");
		shine.sprite9 = Art ("star 2");
		// For bubble and megnet, Pickup sets the tag equal to the name, the radius to 0.4 and the
		// art to "bubble pickup" or "megnet pickup". The star is built separately because its
		// script also needs sprites.
		spawner.bonuses = new [] { Pickup<bubblemovement> ("bubble"), Pickup<megnetmovement> ("megnet"), star };
	}

	static void GameOver ()
	{
		Eye ("Main Camera", 0, "MainCamera");
		GameObject taptext = Label ("taptext", 0, 4, "Game Over").gameObject;
		taptext.AddComponent<blinkinglog> ();
		// All three labels start empty and are handed to getscorestogameover through its fields.
		TextMesh score = Label ("score", 0, 2, ""), hiscore = Label ("hiscore", 0, 1, ""), totalcoins = Label ("totalcoins", 0, 0, "");
		// The buttons are told apart by tag ("replay", "mainmenu"), and each has a 2D circle of
		// radius 0.8.
		Button ("replay", -2, -2.5f, "Retry", "replay");
		Button ("mainmenu", 2, -2.5f, "Menu", "mainmenu");
		GameObject controller = Make ("controller", 0, 0);
		controller.AddComponent<replay> ().taptext = taptext;
		getscorestogameover scores = controller.AddComponent<getscorestogameover> ();
		scores.scoregameove = score;
		scores.hiscoregameover = hiscore;
		scores.totlecoingameover = totalcoins;
	}

	static void MainStore ()
	{
		// MainStore has no cards, so it discards the controller that StoreFrame returns.
		StoreFrame<allthefunctioncallbacks, mainstorecontroller> ();
		Panel ("store", 0, 1, "Store");
		Panel ("settings", 0, -1.5f, "Settings");
		// This panel sits at x 10, to the right of the other two panels, which are at x 0.
		Panel ("announcement", 10, 0, "Announcement");
	}

	static void Options ()
	{
		Transform controller = StoreFrame<allthegenericoptionscallback, genericoptionscenecontroller> ();
		GameObject options = Make ("options", 0, 0);
		Make ("tex_place1", 0, -3.2f, parent: options);
		Make ("tex_place2", 0, -4, parent: options);
		// The options holder has only the two text places, unlike Places. With count 3 and art
		// "category", the card sprites are "category 0" to "category 2".
		createoptionsscript cards = Cards<createoptionsscript> (options, 3, "category", controller);
		// Both text arrays line up by index with the three cards.
		cards.allthetext1 = new [] { "Bubble", "Invincible", "Magnet" };
		cards.allthetext2 = new [] { "One hit is absorbed", "Hurdles pass through", "Coins fly to you" };
	}

	/// <summary>One of the three power-up scenes: five tiers of kind, 10 to 30 seconds.</summary>
	static void Items (string kind)
	{
		Transform controller = StoreFrame<AllTheGenericItemsCallback, genericItemsSceneController> ();
		Make ("WearKit", 0, 0).AddComponent<WearKit> ();
		createGenericItemsScript cards = Cards<createGenericItemsScript> (Places ("items"), 5, kind, controller);
		// Example: kind "Magnet" gives "Magnet 10 s" up to "Magnet 30 s", and each pairs by index
		// with the price below, so 10 s costs 100.
		cards.allthetext1 = new [] { 10, 15, 20, 25, 30 }.Select (seconds => kind + " " + seconds + " s").ToArray ();
		cards.allthetext2 = new [] { 100, 200, 300, 400, 500 };
		// This is five false entries, one for each tier.
		cards.canbuyagain = new bool[5];
	}

	static void BuyCoins ()
	{
		Transform controller = StoreFrame<AllTheCoinsScreenCallbacks, CoinSceneController> ();
		Make ("WearKit", 0, 0).AddComponent<WearKit> ();
		CreateCoinsScript packs = Cards<CreateCoinsScript> (Places ("coins"), 3, "coin pack", controller);
		// These three arrays line up by index: pack 0 is 100 coins at 0.99 with id "coins_100".
		packs.allthetext1 = new [] { 100, 550, 1200 };
		packs.allthetext2 = new [] { 0.99f, 4.99f, 9.99f };
		packs.alltheitem_ids = new [] { "coins_100", "coins_550", "coins_1200" };
	}

	/// <summary>The HUD that the store scenes share, then their callbacks object and controller,
	/// wired by field name; returns the controller for the scene's card builder.</summary>
	static Transform StoreFrame<TCallbacks, TController> () where TCallbacks : MonoBehaviour, new() where TController : MonoBehaviour, new()
	{
		// The main camera looks at y 0 and othercam at y 100. The HUD is placed at y 96 and 104,
		// so it sits in othercam's view, 4 units below and above its centre.
		Eye ("Main Camera", 0, "MainCamera");
		Camera othercam = Eye ("othercam", 100, "Untagged");
		GameObject back = Picture ("back-arrow", -4, 96, null);
		// The arrows and the coins icon get 3D BoxColliders, while the scene buttons use
		// CircleCollider2D.
		back.AddComponent<BoxCollider> ();
		GameObject next = Picture ("next-arrow", 4, 96, null);
		next.AddComponent<BoxCollider> ();
		Picture ("coins-plus-icon", 4, 104, "coins plus").AddComponent<BoxCollider> ();
		TextMesh coins = Label ("globalcoins", 2, 104, "0");
		coins.gameObject.AddComponent<showcoins> ();
		// Each key is a public field name on the store scripts. A script that lacks a field simply
		// does not receive that value.
		Dictionary<string, object> hud = new Dictionary<string, object> {
			{ "othercam", othercam },
			{ "lefttick", back.GetComponent<SpriteRenderer> () },
			{ "righttick", next.GetComponent<SpriteRenderer> () },
			{ "lefttick_sprite", Art ("back arrow") },
			{ "righttick_sprite", Art ("next arrow") },
			{ "cross_sprite", Art ("cross") },
			{ "globalcoins", coins.transform }
		};
		// The right side is evaluated first, so the callbacks script is wired without these two
		// keys. Only the controller receives the callbacks Transform, under whichever of the two
		// field names it declares.
		hud ["func_callbacks"] = hud ["allthefunccallbacks"] = Wired<TCallbacks> (Make ("callbacks", 0, 0), hud).transform;
		return Wired<TController> (Make ("controller", 0, 0), hud).transform;
	}

	/// <summary>A card builder with the fields that the three share.</summary>
	static T Cards<T> (GameObject holder, int count, string art, Transform controller) where T : MonoBehaviour, new()
	{
		// Example: count 5 and art "Bubble" give the sprites "Bubble 0" to "Bubble 4".
		return Wired<T> (holder, new Dictionary<string, object> {
			{ "totalNoOfSprites", count },
			{ "alltheimages", Enumerable.Range (0, count).Select (i => Art (art + " " + i)).ToArray () },
			{ "font_size", 40 },
			{ "char_font", new Font { name = "font" } },
			{ "font_mat", new Material { name = "font material" } },
			{ "option_controller", controller },
			{ "buy_button", Art ("buy button") }
		});
	}

	/// <summary>Adds the script and sets each of its public fields named here, as a scene file does.</summary>
	static T Wired<T> (GameObject owner, Dictionary<string, object> values) where T : MonoBehaviour, new()
	{
		T script = owner.AddComponent<T> ();
		foreach (KeyValuePair<string, object> value in values) {
			// GetField(string) finds only public fields, matched case-sensitively, and properties
			// are never set this way. A value that cannot be assigned to the field's type makes
			// SetValue throw.
			FieldInfo field = typeof(T).GetField (value.Key);
			if (field != null)
				field.SetValue (script, value.Value);
		}
		return script;
	}

	/// <summary>The holder of an item or coin scene's cards, with the placeholders they are laid out by.</summary>
	static GameObject Places (string name)
	{
		// The children are placed relative to a holder at the origin: the image at y 1.5, the two
		// texts at -0.8 and -1.6, and the buy button at -3.
		GameObject holder = Make (name, 0, 0);
		Make ("imageplace", 0, 1.5f, parent: holder);
		Make ("tex_place1", 0, -0.8f, parent: holder);
		Make ("tex_place2", 0, -1.6f, parent: holder);
		Make ("buyplace", 0, -3, parent: holder);
		return holder;
	}

	static GameObject Make (string name, float x, float y, string tag = "Untagged", GameObject parent = null)
	{
		// The GameObject constructor already adds the object to the loaded scene's list.
		GameObject made = new GameObject (name) { tag = tag };
		if (parent != null)
			made.transform.parent = parent.transform;
		// The position is set after the parent, so x and y are world coordinates; with a parent,
		// the setter stores them as an offset from it.
		made.transform.position = new Vector3 (x, y, 0);
		return made;
	}

	/// <summary>A camera at z -10 looking at (0, y).</summary>
	static Camera Eye (string name, float y, string tag)
	{
		GameObject eye = Make (name, 0, y, tag);
		// Make placed the object at z 0, and this moves it to z -10.
		eye.transform.position = new Vector3 (0, y, -10);
		return eye.AddComponent<Camera> ();
	}

	static Sprite Art (string use)
	{
		// The sprite carries only a name, which is what Look prints.
		return new Sprite { name = use };
	}

	static GameObject Picture (string name, float x, float y, string art, GameObject parent = null)
	{
		GameObject made = Make (name, x, y, parent: parent);
		// A null art name leaves the renderer's sprite null, which Look prints as "none".
		made.AddComponent<SpriteRenderer> ().sprite = art == null ? null : Art (art);
		return made;
	}

	static TextMesh Label (string name, float x, float y, string text, string tag = "Untagged")
	{
		TextMesh label = Make (name, x, y, tag).AddComponent<TextMesh> ();
		label.text = text;
		return label;
	}

	static void Button (string name, float x, float y, string text, string tag)
	{
		Label (name, x, y, text, tag).gameObject.AddComponent<CircleCollider2D> ().radius = 0.8f;
	}

	static void Panel (string name, float x, float y, string text)
	{
		// Panels have no tag, so they are told apart by name. Each gets a box 4 by 1.5 by 1.
		Label (name, x, y, text).gameObject.AddComponent<BoxCollider> ().size = new Vector3 (4, 1.5f, 1);
	}

	/// <summary>A shield around the player: layer 8, a 2D circle and a sprite.</summary>
	static GameObject Shield (string name, float radius, GameObject player)
	{
		// The shield's art name equals its object name, and it starts at the player's point so its
		// local offset is zero.
		GameObject shield = Picture (name, 0, -3, name, player);
		shield.layer = 8;
		shield.AddComponent<CircleCollider2D> ().radius = radius;
		return shield;
	}

	static GameObject Prefab (string name, string tag, float radius, string art)
	{
		GameObject asset = Picture (name, 0, 0, art);
		asset.tag = tag;
		// A radius of 0 or less gives no collider, and Background relies on this.
		if (radius > 0)
			asset.AddComponent<CircleCollider2D> ().radius = radius;
		// Engine.Prefab marks the asset and its children and drops them from the scene list, so
		// Find, Look and Wake never reach them. Components added afterwards still stay on the
		// asset and are copied by Instantiate.
		Engine.Prefab (asset);
		return asset;
	}

	static GameObject Background<T> (int piece) where T : MonoBehaviour, new()
	{
		GameObject asset = Prefab ("bg" + piece, "Untagged", 0, "background " + piece);
		asset.AddComponent<T> ();
		return asset;
	}

	static GameObject Pickup<T> (string kind) where T : MonoBehaviour, new()
	{
		GameObject asset = Prefab (kind, kind, 0.4f, kind + " pickup");
		asset.AddComponent<T> ();
		return asset;
	}
}
