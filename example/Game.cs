using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's part: the shared assets, the prefabs and the three levels that the editor would hold
/// (art is a blank placeholder known by name), and the player's keys and clicks from a script.
/// </summary>
public static class Game {

	/// <summary>
	/// Assigned once in the asset lambda and handed to every skeleton, the dragon, the menu and
	/// several of the hero's scripts, so they all share one instance; level 2 reads
	/// win_the_game_.win to print the ending.
	/// </summary>
	public static is_hard is_hard_;
	public static win_the_game win_the_game_;

	static Texture2D Art(string name) { return new Texture2D(1, 1) { name = name }; }
	static GUISkin Skin(string name) { return new GUISkin { name = name }; }

	/// <summary>
	/// With no parent the object sits at the root; the tag defaults to "Untagged", the value the
	/// engine's Camera.main and FindWithTag compare against.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Returns the component rather than the object, so callers can set a field in one expression,
	/// as in Child&lt;Light&gt;(...).range = 10f.
	/// </summary>
	static T Child<T>(string name, Transform parent) where T : Component {
		return Make(name, parent).AddComponent<T>();
	}

	static SphereCollider Sphere(GameObject go, float radius, bool trigger) {
		var sphere = go.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = trigger;
		return sphere;
	}

	/// <summary>A skeleton's attack area: tagged for white_blood, or carrying its own script.</summary>
	static GameObject Area(string name, string tag, float radius, int lifetime) {
		// A radius of 0 or less adds no collider, as for the ice and rain areas, which carry their
		// own scripts instead.
		var area = Make(name, null, tag);
		if (radius > 0) Sphere(area, radius, true);
		area.AddComponent<auto_destory>().lifetime = lifetime;
		return area;
	}

	/// <summary>
	/// Builds a projectile prefab named kind + "_rock" and a skeleton prefab wired to it; TDeath
	/// picks the death script. For example, "tornado" gives tornado_rock, tornado_magic and
	/// skeleton_tornado.
	/// </summary>
	static GameObject Skeleton<TDeath>(string kind, GameObject attack_range) where TDeath : Component {
		var rock = Make(kind + "_rock");
		rock.transform.localScale = 0.5f * Vector3.one;
		// The engine scales a collider's radius by the largest absolute lossyScale component, so
		// this 0.5 radius at scale 0.5 touches at 0.25 units.
		Sphere(rock, 0.5f, true);
		rock.AddComponent<Rigidbody>().useGravity = false;
		var magic_rock = rock.AddComponent<monster_magic_rock>();
		magic_rock.magic = Area(kind + "_magic", "Untagged", 0, 60);
		magic_rock.magic_attack_range = attack_range;

		var skeleton = Make("skeleton_" + kind);
		skeleton.AddComponent<Rigidbody>().useGravity = false;
		skeleton.AddComponent<CharacterController>();
		var blood = skeleton.AddComponent<skeleton_blood>();
		// Reads the static at call time, so Skeleton must run after is_hard_ is assigned in the
		// asset lambda.
		blood.is_hard_ = is_hard_;
		blood.blood_red = Art("blood_red");
		blood.blood_GUISkin = Skin("blood");
		skeleton.AddComponent<monster_destroy>();
		skeleton.AddComponent<skeleton_attack>().magic_ball_ = rock;
		skeleton.AddComponent<TDeath>();
		return skeleton;
	}

	/// <summary>Makes the assets and prefabs, registers the levels and loads level 0.</summary>
	public static void Start() {
		// Reset first: Load(-1) empties the scene, then the levels, frame count and input are
		// cleared before anything new is made.
		Engine.Reset();
		UnityEngine.Random.seed = 1;
		// Declared outside the lambda so the level builders, which run later, capture the
		// filled-in prefabs.
		GameObject[] effekt = new GameObject[3];
		GameObject tornado = null, icewall = null, dragon = null;
		GameObject[] skeletons = new GameObject[6];
		Engine.Asset(() => {
			is_hard_ = Make("is_hard").AddComponent<is_hard>();
			win_the_game_ = Make("win_the_game").AddComponent<win_the_game>();
			for (int i = 0; i < 3; i++) {
				effekt[i] = Make("Effekt" + (i + 1));
				Child<Light>("ExploLight", effekt[i].transform).range = 10f;
			}
			effekt[0].AddComponent<Explosion>();
			effekt[1].AddComponent<Explosion2>();
			effekt[2].AddComponent<Explosion3>();
			tornado = Make("tornado");
			tornado.AddComponent<auto_destory>().lifetime = 500;
			icewall = Make("ice_wall");
			icewall.AddComponent<ice_wall>();

			// Only this tornado skeleton gets monster_tornado_controller; it is placed once in
			// level 1 rather than handed to the spawner.
			skeletons[0] = Skeleton<monster_tornado_death>("tornado", Area("tornado_area", "monster_attack", 2f, 30));
			var enemy_tornado = Make("monster_tornado");
			enemy_tornado.AddComponent<tornado_>();
			var tornado_controller_ = skeletons[0].AddComponent<monster_tornado_controller>();
			tornado_controller_.tornado = enemy_tornado;
			tornado_controller_.magic_point_light = Child<Light>("tornado_point", skeletons[0].transform);
			tornado_controller_.magic_point_light.range = 0f;
			skeletons[1] = Skeleton<monster_explosion_death>("explosion", Area("explosion_area", "monster_explosion", 2f, 30));
			skeletons[2] = Skeleton<monster_blackhole_death>("blackhole", Area("blackhole_area", "monster_black", 2f, 30));
			skeletons[3] = Skeleton<monster_blood_death>("blood", Area("blood_area", "monster_attack", 2f, 30));
			// Ice and rain areas stay untagged with no collider; they live 30 and 100 units of
			// lifetime respectively.
			var ice_area = Area("ice_area", "Untagged", 0, 30);
			ice_area.AddComponent<monster_ice>();
			skeletons[4] = Skeleton<monster_ice_death>("ice", ice_area);
			var rain_area = Area("rain_area", "Untagged", 0, 100);
			rain_area.AddComponent<monster_rain>();
			skeletons[5] = Skeleton<monster_rain_death>("rain", rain_area);

			// The dragon's projectile shares the monster_attack tag with the tornado area, and at
			// scale 0.5 its trigger reaches 0.25 units.
			var ball = Make("magic_ball", null, "monster_attack");
			ball.transform.localScale = 0.5f * Vector3.one;
			Sphere(ball, 0.5f, true);
			ball.AddComponent<Rigidbody>().useGravity = false;
			ball.AddComponent<magic_ball>();
			dragon = Make("dragon");
			var fly = dragon.AddComponent<dragon_fly>();
			var body = Make("dragon_body", dragon.transform);
			// The body sits 10 units along x from the dragon root. Its radius-2 collider is not a
			// trigger, so the engine pairs it only with trigger colliders.
			body.transform.localPosition = 10f * Vector3.right;
			body.AddComponent<Rigidbody>().useGravity = false;
			Sphere(body, 2f, false);
			// The two links are set both ways, so dragon_fly and dragon_player each hold the
			// other.
			fly.dragon_player_ = body.AddComponent<dragon_player>();
			fly.dragon_player_.dragon_fly_ = fly;
			var dragon_blood_ = body.AddComponent<dragon_blood>();
			dragon_blood_.is_hard_ = is_hard_;
			dragon_blood_.dragon_fly_ = fly;
			dragon_blood_.win_the_game_ = win_the_game_;
			dragon_blood_.blood_GUISkin = Skin("blood");
			dragon_blood_.blood_red = Art("blood_red");
			body.AddComponent<dragon_attack>().magic_ball_ = ball;
			return dragon;
		});

		Engine.levels[0] = () => {
			var menu = Make("Menu").AddComponent<Menu>();
			menu.is_hard_ = is_hard_;
			menu.textureBegin1 = Art("begin1");
			menu.textureBegin2 = Art("begin2");
			menu.textureBegin3 = Art("begin3");
			menu.textureBG = Art("menu_background");
			menu.myGUISkin = Skin("menu");
			menu.bgm = Child<AudioSource>("bgm", menu.transform);
		};

		Engine.levels[1] = () => {
			// Turning 90 degrees about up maps forward (0,0,1) to (1,0,0), so from (-10,5,0) the
			// camera looks along +x toward the origin.
			var camera = Make("Main Camera", null, "MainCamera");
			camera.AddComponent<Camera>();
			camera.transform.position = new Vector3(-10f, 5f, 0f);
			camera.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);

			var white = Make("white", null, "Player");
			// With root motion the engine moves white each frame by Speed times 0.02 along its
			// forward and turns it by a tenth of Direction degrees. For example, Speed 6 gives
			// 0.12 units a frame.
			white.AddComponent<Animator>().applyRootMotion = true;
			white.AddComponent<Rigidbody>().useGravity = false;
			white.AddComponent<CharacterController>();
			// This single light is shared by MagicPlayer and the tornado, explosion, black hole
			// and ice wall controllers.
			var point = Child<Light>("magic_point", white.transform);
			point.range = 0f;
			var magic = white.AddComponent<MagicPlayer>();
			magic.magic_point_light = point;
			magic.particle_charging = Child<ParticleSystem>("charging", white.transform);
			magic.particle_charged = Child<ParticleSystem>("charged", white.transform);
			white.AddComponent<LocomotionPlayer>();
			var tornado_ = white.AddComponent<tornado_controller>();
			tornado_.tornado = tornado;
			tornado_.magic_point_light = point;
			var explosion = white.AddComponent<ExplosionController>();
			explosion.magic_plot_light = point;
			explosion.Effekt1 = effekt[0];
			explosion.Effekt2 = effekt[1];
			explosion.Effekt3 = effekt[2];
			explosion.itemTexture = Art("explosion_item");

			// A trigger of radius 0 touches nothing in the engine's trigger pass while its radius
			// stays 0; its particles live 1.5 instead of the default 5.
			var black = Make("black_hole", null, "black");
			Sphere(black, 0f, true);
			var black_particles = Child<ParticleSystem>("black_particles", black.transform);
			black_particles.startLifetime = 1.5f;
			var hole = white.AddComponent<blackhole_controller>();
			hole.is_hard_ = is_hard_;
			hole.magic_point_light = point;
			hole.particle_black_hole = black_particles;
			var rain = white.AddComponent<rain_controller>();
			rain.is_hard_ = is_hard_;
			rain.particle_rain = Child<ParticleSystem>("rain", white.transform);
			rain.particle_splash = Child<ParticleSystem>("splash", white.transform);
			var ice = white.AddComponent<icewall_controller>();
			ice.icewall = icewall;
			ice.is_hard_ = is_hard_;
			ice.magic_point_light = point;
			var blood = white.AddComponent<white_blood>();
			blood.is_hard_ = is_hard_;
			blood.blood_GUISkin = Skin("blood");
			blood.blood_red = Art("blood_red");
			var skill = white.AddComponent<white_skill>();
			skill.tornado = Art("skill_tornado");
			skill.explode = Art("skill_explosion");
			skill.black_hole = Art("skill_blackhole");
			skill.rain = Art("skill_rain");
			skill.ice = Art("skill_icewall");
			skill.skillSkin = Skin("skill");
			var audio = white.AddComponent<white_audio>();
			audio.audio_xuli = Child<AudioSource>("xuli", white.transform);
			audio.audio_kanzhao = Child<AudioSource>("kanzhao", white.transform);
			audio.audio_hey = Child<AudioSource>("hey", white.transform);

			var pauss = Make("Pauss").AddComponent<Pauss>();
			pauss.myGUISkin = Skin("pause");
			pauss.bgm = Child<AudioSource>("bgm", pauss.transform);
			pauss.tornado = Art("page_tornado");
			pauss.explosion = Art("page_explosion");
			pauss.blackhole = Art("page_blackhole");
			pauss.rain = Art("page_rain");
			pauss.icewall = Art("page_icewall");
			pauss.blood = Art("page_blood");
			Make("recycle_white").AddComponent<recycle_white>();
			var stone = Make("stone");
			stone.transform.position = new Vector3(3f, 0f, 3f);
			stone.AddComponent<Rigidbody>().useGravity = false;
			stone.AddComponent<magic_effect>();
			Make("banner").AddComponent<change_rotation>();

			// The other five skeleton prefabs go to the spawner, which picks among them at random
			// and places one a frame up to its maximum.
			UnityEngine.Object.Instantiate(skeletons[0], new Vector3(0f, 0f, 12f), Quaternion.identity);
			var spawner = Make("Monster_controller").AddComponent<Monster_controller>();
			spawner.monster_ = new GameObject[] { skeletons[1], skeletons[2], skeletons[3], skeletons[4], skeletons[5] };
			// A radius-2 trigger at (25,0,0) that holds the dragon prefab as boss.
			var awake = Make("skeleton_awake");
			awake.transform.position = new Vector3(25f, 0f, 0f);
			Sphere(awake, 2f, true);
			awake.AddComponent<skeleton_awake>().boss = dragon;
		};

		Engine.levels[2] = () => {
			Make("the_end");
			// win_the_game_ is an asset, so it survives the level load and still holds the result
			// here.
			Engine.output.WriteLine(win_the_game_.win ? "the end: the game was won" : "the end: the game was lost");
		};

		// Runs the menu builder at once; no frame runs until a wait command in Play.
		Engine.Load(0);
	}

	/// <summary>One command a line; # starts a comment. The run ends at the script's end or when the
	/// game quits.</summary>
	public static void Play(TextReader script) {
		string line;
		while (!Engine.quit && (line = script.ReadLine()) != null) {
			// Text after # is dropped and the rest is split on spaces and tabs, so "press w  #
			// walk" gives ["press", "w"].
			string[] word = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			switch (word[0]) {
			// Input only applies pressed and released keys at the next frame's start, so a press
			// needs a wait after it to be seen.
			case "press": Input.Press(word[1]); break;
			case "release": Input.Release(word[1]); break;
			// Parsed with the invariant culture, so "10.5" reads the same on any locale. The click
			// is read by the next frame's OnGUI and then cleared, so it affects only that frame.
			case "click": GUI.Click(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture)); break;
			case "wait":
				// Each frame is 0.02 seconds of game time, so wait 50 is one second. A count of 0
				// or less runs none, and a quit stops the loop early.
				for (int i = int.Parse(word[1]); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			case "screen":
				Engine.output.WriteLine("screen:");
				// These are the lines drawn by the last frame's OnGUI calls.
				foreach (string drawn in Engine.screen)
					Engine.output.WriteLine("  " + drawn);
				break;
			case "objects":
				Engine.output.WriteLine("objects:");
				foreach (GameObject go in Engine.objects)
					Engine.output.WriteLine("  " + go.name + " [" + go.tag + "] " + go.transform.position + " " + go.GetComponent<Animator>());
				break;
			default:
				Engine.output.WriteLine("unknown command: " + line);
				break;
			}
		}
		// Printed only when the game itself quit, not when the script simply ran out.
		if (Engine.quit)
			Engine.output.WriteLine("quit");
	}
}
