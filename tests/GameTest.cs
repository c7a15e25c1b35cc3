using System;
using System.Globalization;
using System.IO;
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a clean engine at launch, with the game's statics as they are at launch.
public abstract class GameTest {
	// What the game logged as errors, such as a script's exception.
	protected StringWriter errors = new StringWriter();

	protected GameTest() {
		Engine.Reset();
		Console.SetError(errors);
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		MenuButton.soundIsOn = true;
		AdsPritaRen.deleteCanvas = AdsPritaRen.hasConnection = false;
		GameConfig.unlockedLevelId = 1;
		GameConfig.currentLevel = GameConfig.LevelScenes.Primer_nivel_chocolate.ToString();
		Billing.paid = false;
		SoomlaStore.balances.Clear();
		Texts.SetEN();
	}

	protected static T Make<T>(string name = null, string tag = "Untagged") where T : Component {
		GameObject g = new GameObject(name ?? typeof(T).Name) { tag = tag };
		return g.AddComponent<T>();
	}

	// The objects the first scene holds that survive scene loads.
	protected static void Launch() {
		Make<Texts>();
		Make<AudioController>("Audio", "Audio");
		Make<AdmobShowBanner>("AdMob", "AdMob");
		Make<IAPHandler>();
	}

	protected static MenuButton Button(MenuButton.ButtonType type, string name = "Button") {
		MenuButton button = Make<MenuButton>(name);
		button.btnType = type;
		return button;
	}

	// A button in its panel, depth levels below the window that holds the inactive Loading object.
	protected static MenuButton InPanel(MenuButton.ButtonType type, int depth = 2) {
		Transform holder = new GameObject("Window").transform;
		Child(holder, "Loading").gameObject.SetActive(false);
		for (int i = 1; i < depth; i++) holder = Child(holder, "Panel");
		MenuButton button = Button(type);
		button.transform.parent = holder;
		return button;
	}

	protected static UILabel Label(string text = "") {
		UILabel label = Make<UILabel>();
		label.text = text;
		return label;
	}

	protected static Transform Child(Component parent, string name, float x = 0, float y = 0) {
		Transform t = new GameObject(name).transform;
		t.position = parent.transform.position + new Vector3(x, y, 0);
		t.parent = parent.transform;
		return t;
	}

	// A ground box on the Ground layer, its top edge at y = top.
	protected static BoxCollider2D Ground(float x, float top, float width = 640) {
		GameObject g = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") };
		g.transform.position = new Vector3(x, top - 20, 0);
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, 40);
		return box;
	}

	// The hero as a level holds it, standing on the ground at the origin.
	protected static PlayerMovement Hero() {
		PlayerMovement hero = Make<PlayerMovement>("Hero", "Player");
		GameObject g = hero.gameObject;
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<SpriteRenderer>().size = new Vector3(32, 64, 1);
		g.AddComponent<AudioSource>();
		g.AddComponent<BoxCollider2D>().size = new Vector2(32, 64);
		hero.anim = g.AddComponent<Animator>();
		hero.groundCheck1 = Child(hero, "groundCheck1", -10, -40);
		hero.groundCheck2 = Child(hero, "groundCheck2", 10, -40);
		hero.bulletStartPst = Child(hero, "bulletStart", 40, 0);
		hero.heroResetObj = new GameObject("HeroStart").transform;
		hero.livesLbl = Label();
		hero.grageasLbl = Label();
		hero.checkpointLbl = new GameObject("Checkpoint");
		hero.checkpointLbl.SetActive(false);
		HeroBulletObj bullet = Make<HeroBulletObj>("Bullet");
		bullet.gameObject.AddComponent<BoxCollider2D>();
		hero.bulletPrefab = Engine.Prefab(bullet.gameObject);
		hero.shootAudio = new AudioClip();
		hero.jumpAudio = new AudioClip();
		Ground(0, -30);
		return hero;
	}
}
