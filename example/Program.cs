// The start: plays Unity's part for one short session. It builds each scene as Unity would load it,
// plays frames, and touches and presses as a player would; every value printed is the game's own.
using System;
using UnityEngine;

static class Program {
	static T Make<T>(string name, string tag = "Untagged") where T : Component {
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	static UILabel Label(string name) {
		return Make<UILabel>(name);
	}

	static Transform Child(Component parent, string name, float x, float y) {
		Transform t = new GameObject(name).transform;
		t.position = parent.transform.position + new Vector3(x, y, 0);
		t.parent = parent.transform;
		return t;
	}

	static void Show(string what, object value) {
		Console.WriteLine("[{0,5:0.00} s] {1}: {2}", Time.time, what, value);
	}

	static void Main() {
		Engine.Reset();
		Console.WriteLine("== The first scene: the splash");
		Make<Texts>("Texts");
		AudioController audio = Make<AudioController>("Audio", "Audio");
		audio.menuAudio = new AudioClip { name = "menu music" };
		audio.buttonAudio = new AudioClip { name = "click" };
		Make<AdmobShowBanner>("AdMob", "AdMob");
		Make<IAPHandler>("IAPHandler");
		SplashScreen splash = Make<SplashScreen>("Splash");
		splash.logo = new GameObject("logo");
		new GameObject("grey_splash");
		Engine.Play(3.98f);
		Show("splash showing", GameObject.Find("grey_splash") != null);
		Engine.Play(1f);
		Show("splash showing", GameObject.Find("grey_splash") != null);
		Show("logo showing", splash.logo.activeSelf);
		Show("music playing", audio.audio.isPlaying ? audio.audio.clip.name : "none");
		Show("banner showing", AdmobShowBanner.SINGLETON.showAd == 1);
		Show("fade alpha", GUI.color.a);

		Application.LoadLevel(GameConfig.startMenu);
		Engine.Frame();
		Console.WriteLine("== The start menu");
		Show("scene loaded", Application.loadedLevelName);
		AdsPritaRen canvas = Make<AdsPritaRen>("AdsCanvas");
		new GameObject("RateBtn");
		Transform menu = new GameObject("Menu").transform;
		new GameObject("Loading") { transform = { parent = menu } }.SetActive(false);
		Transform panel = new GameObject("Panel").transform;
		panel.parent = menu;
		MenuButton play = Make<MenuButton>("Lvl1Btn");
		play.btnType = MenuButton.ButtonType.lvl1;
		play.transform.parent = panel;
		UILabel title = Label("Title");
		title.text = "Play";
		title.gameObject.AddComponent<LabelLang>();
		Engine.Frame();
		Show("title", title.text);
		Show("ads canvas showing", canvas && canvas.gameObject.activeSelf);
		Show("rate button showing", GameObject.Find("RateBtn") != null);
		if (canvas && canvas.gameObject.activeSelf) {
			canvas.SendMessage("OnClick");
			Engine.Frame();
			Show("ads canvas closed; rate button showing", GameObject.Find("RateBtn") != null);
		}
		play.SendMessage("OnClick");
		Engine.Frame();
		Show("loading showing", GameObject.Find("Loading") != null);
		Engine.Play(1f);

		Console.WriteLine("== The first level");
		Show("scene loaded", Application.loadedLevelName);
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraMovement>();
		GameObject ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") };
		ground.transform.position = new Vector3(0, -50, 0);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(2000, 40);

		PlayerMovement hero = Make<PlayerMovement>("Hero", "Player");
		hero.gameObject.AddComponent<Rigidbody2D>();
		hero.gameObject.AddComponent<SpriteRenderer>();
		hero.gameObject.AddComponent<AudioSource>();
		Collider2D heroCollider = hero.gameObject.AddComponent<BoxCollider2D>();
		hero.anim = hero.gameObject.AddComponent<Animator>();
		hero.groundCheck1 = Child(hero, "groundCheck1", -10, -40);
		hero.groundCheck2 = Child(hero, "groundCheck2", 10, -40);
		hero.bulletStartPst = Child(hero, "bulletStart", 40, 0);
		hero.heroResetObj = new GameObject("HeroStart").transform;
		hero.livesLbl = Label("LivesLbl");
		hero.grageasLbl = Label("GrageasLbl");
		hero.checkpointLbl = new GameObject("CheckpointLbl");
		hero.bulletPrefab = Engine.Prefab(Make<HeroBulletObj>("HeroBullet").gameObject);
		hero.bulletPrefab.AddComponent<BoxCollider2D>();

		HUDButton right = Make<HUDButton>("RightBtn"), jump = Make<HUDButton>("JumpBtn"), shoot = Make<HUDButton>("ShootBtn");
		right.type = HUDButton.ButtonType.right;
		jump.type = HUDButton.ButtonType.jump;
		shoot.type = HUDButton.ButtonType.shoot;
		right.player = jump.player = shoot.player = hero;
		TimeLbl clock = Make<TimeLbl>("Clock");
		clock.timeLbl = Label("TimeLbl");

		GrageaObj bean = Make<GrageaObj>("JellyBean");
		bean.anim = bean.gameObject.AddComponent<Animator>();
		GelatinaEnemigoObj enemy = Make<GelatinaEnemigoObj>("Jelly");
		enemy.gameObject.layer = LayerMask.NameToLayer("Enemy");
		enemy.gameObject.AddComponent<SpriteRenderer>();
		Collider2D enemyCollider = enemy.gameObject.AddComponent<BoxCollider2D>();
		enemy.particle = new GameObject("JellyParticle");
		enemy.particle.SetActive(false);
		enemy.lives = 1;
		Engine.Frame();
		Show("scene scale x", CameraMovement.sceneScaleX);

		right.SendMessage("OnPress", true);
		Engine.Play(1f);
		Show("hero x after holding right", hero.transform.position.x);
		Show("hero speed", hero.rigidbody2D.velocity.x);
		right.SendMessage("OnPress", false);
		jump.SendMessage("OnPress", true);
		Show("hero jumped, vertical speed", hero.rigidbody2D.velocity.y);
		hero.rigidbody2D.velocity = Vector2.zero;
		hero.transform.position = new Vector3(hero.transform.position.x, 0, 0);
		bean.SendMessage("OnTriggerEnter2D", heroCollider);
		Show("jelly beans", hero.grageasLbl.text);
		enemy.SendMessage("OnTriggerEnter2D", heroCollider);
		Show("lives after touching the enemy", hero.livesLbl.text);
		Engine.Play(0.3f);
		shoot.SendMessage("OnPress", true);
		GameObject bullet = GameObject.Find("HeroBullet(Clone)");
		Engine.Play(0.1f);
		Show("bullet fired, x", bullet.transform.position.x);
		bullet.SendMessage("OnTriggerEnter2D", enemyCollider);
		Engine.Frame();
		Show("bullet gone", bullet == null);
		Show("enemy defeated", enemy == null);
		Engine.Play(1f);
		Show("clock", clock.timeLbl.text);
	}
}
