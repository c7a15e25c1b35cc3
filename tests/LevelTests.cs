using System.Linq;
using UnityEngine;
using Xunit;
using static GameConfig;

public class LevelTests : GameTest {
	/// <summary>
	/// The title label starts as "title" so a test can see it replaced; the one frame lets the
	/// controller fill all three labels before they are read.
	/// </summary>
	LevelCompletedCntr LevelCompleted() {
		LevelCompletedCntr c = Make<LevelCompletedCntr>();
		c.jellyBeansLbl = Label();
		c.bottomLeftLbl = Label();
		c.titleLevelLbl = Label("title");
		Engine.Frame();
		return c;
	}

	[Fact]
	public void Level_completed_shows_time_beans_title_and_reports_achievements_score_and_hit() {
		ScenesLoader loader = Make<ScenesLoader>();
		// Application.LoadLevel only records the pending scene, so the frame after the click is
		// needed before loadedLevelName changes.
		loader.OnClickPrefs();
		loader.OnClick();
		Engine.Frame();
		Assert.Equal(levelCompleted, Application.loadedLevelName);
		// Counted before the screen exists, so the check below sees exactly the one hit the screen
		// sends.
		int hits = Analytics.gua.sentHits.Count;
		LevelCompletedCntr c = LevelCompleted();
		// The next test skips OnClickPrefs and gets 00:00 with no score, so the time, beans and
		// score here come from that call.
		Assert.Equal("TIME: 01:36", c.bottomLeftLbl.text);
		Assert.Equal("82", c.jellyBeansLbl.text);
		Assert.Equal("Chocolate 1", c.titleLevelLbl.text);
		Assert.Equal(100.0, Social.progress[achievements[0]]);
		Assert.Equal(100.0, Social.progress[achievements[6]]);
		Assert.Equal(96000, Social.scores[levels[0]]);
		Assert.Equal(hits + 1, Analytics.gua.sentHits.Count);
		// The new hit's "el" field carries the level's name.
		Assert.Equal("Level 1 completed", Analytics.gua.sentHits[hits]["el"]);
	}

	[Fact]
	public void Level_completed_with_no_time_posts_no_score_and_translates_the_title() {
		// Spanish texts give "TIEMPO" here and the translated level title below.
		Texts.SetES();
		currentLevel = LevelScenes.segundo_nivel_caramelo.ToString();
		LevelCompletedCntr c = LevelCompleted();
		Assert.Equal("TIEMPO: 00:00", c.bottomLeftLbl.text);
		Assert.Equal("Caramelo 2", c.titleLevelLbl.text);
		// With no time recorded, a single achievement is reported and no score is posted.
		Assert.Equal(new[] { achievements[9] }, Social.progress.Keys);
		Assert.Empty(Social.scores);
	}

	[Fact]
	public void Hero_moves_capped_faces_its_way_stops_jumps_when_grounded_and_lands() {
		PlayerMovement hero = Hero();
		HUDButton right = Make<HUDButton>();
		right.type = HUDButton.ButtonType.right;
		right.player = hero;
		MyButton left = Make<MyButton>();
		left.btnFunction = MyButton.ButtonFunction.moveLeft;
		left.player = hero;
		// A half tilt to the left reads as a full -1, and an axis back at 0 gives 0.
		Input.SetAxis("Horizontal", -0.5f);
		Engine.Frame();
		Assert.Equal(-1f, hero.h);
		Input.SetAxis("Horizontal", 0);
		Engine.Frame();
		Assert.Equal(0f, hero.h);
		right.SendMessage("OnPress", true);
		// 0.2 s of pressing right is enough to hit the cap: the velocity equals maxSpeed exactly
		// and the hero faces right.
		Engine.Play(0.2f);
		Assert.Equal(hero.maxSpeed, hero.rigidbody2D.velocity.x);
		Assert.Equal(1f, hero.transform.localScale.x);
		// Pressing left flips the scale and the velocity within one frame.
		left.SendMessage("OnPress", true);
		Engine.Frame();
		Assert.Equal(-1f, hero.transform.localScale.x);
		Assert.Equal(-hero.maxSpeed, hero.rigidbody2D.velocity.x);
		// Releasing sets Speed to 0 at once, with no frame in between.
		left.SendMessage("OnPress", false);
		Assert.Equal(0f, hero.anim.parameters["Speed"]);
		// The ground from Hero() spans y -70 to -30, so both ground checks at y = -40 lie inside
		// it and the jump is allowed.
		Input.PressButton("Jump");
		Engine.Frame();
		Assert.True(hero.rigidbody2D.velocity.y > 0);
		Assert.Equal(false, hero.anim.parameters["Grounded"]);
		Assert.Contains(hero.jumpAudio, hero.audio.played);
		// At y = 300 the checks are far off the ground, so Jump leaves the falling velocity of -5
		// untouched.
		hero.transform.position = new Vector3(0, 300, 0);
		hero.rigidbody2D.velocity = new Vector2(0, -5);
		float vy = hero.rigidbody2D.velocity.y;
		hero.Jump();
		Assert.Equal(vy, hero.rigidbody2D.velocity.y);
		Engine.Frame();
		Assert.Equal(true, hero.anim.parameters["land"]);
		// Back at the origin with the checks inside the ground, one frame sets Grounded and ends
		// the wait for landing.
		hero.rigidbody2D.velocity = Vector2.zero;
		hero.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.Equal(true, hero.anim.parameters["Grounded"]);
		Assert.False(hero.lookForGrounded);
	}

	/// <summary>
	/// A jelly on the Enemy layer with the given lives and an inactive particle, shooting from its
	/// own position every 0.5 s. Its bullets are clones of a HeroBulletObj named EnemyBullet.
	/// </summary>
	GelatinaEnemigoObj Enemy(int lives = 3) {
		GelatinaEnemigoObj enemy = Make<GelatinaEnemigoObj>("Jelly");
		enemy.gameObject.layer = LayerMask.NameToLayer("Enemy");
		enemy.gameObject.AddComponent<SpriteRenderer>();
		enemy.gameObject.AddComponent<BoxCollider2D>();
		enemy.lives = lives;
		enemy.particle = Child(enemy, "Particle").gameObject;
		enemy.particle.SetActive(false);
		enemy.shootPst = enemy.transform;
		enemy.shootingInterval = 0.5f;
		enemy.bulletPrefab = Engine.Prefab(Make<HeroBulletObj>("EnemyBullet").gameObject);
		return enemy;
	}

	/// <summary>
	/// Finds live clones by name; by default the enemy's bullets.
	/// </summary>
	static HeroBulletObj[] Bullets(string name = "EnemyBullet(Clone)") {
		return Engine.objects.Where(g => g.name == name).Select(g => g.GetComponent<HeroBulletObj>()).ToArray();
	}

	[Fact]
	public void Shooting_fires_the_way_the_hero_faces_and_the_bullet_damages_an_enemy_and_goes() {
		PlayerMovement hero = Hero();
		GelatinaEnemigoObj enemy = Enemy();
		// One frame first lets the hero and the enemy run their start-up before Shoot.
		Engine.Frame();
		hero.Shoot();
		HeroBulletObj bullet = Bullets("Bullet(Clone)").Single();
		Engine.Frame();
		Assert.Equal(50f, bullet.transform.position.x);
		// The hit is delivered straight to the handler; one frame later the enemy is down from 3
		// lives to 2 and the bullet is destroyed, so it tests false.
		bullet.SendMessage("OnTriggerEnter2D", enemy.GetComponent<BoxCollider2D>());
		Engine.Frame();
		Assert.Equal(2, enemy.lives);
		Assert.False(bullet);
		// Turning left makes the next bullet's direction -1.
		hero.SetH(-1);
		hero.Shoot();
		Assert.Equal(-1, Bullets("Bullet(Clone)").Single().direction);
		Assert.Contains(hero.shootAudio, hero.audio.played);
	}

	[Fact]
	public void No_bullet_with_ground_under_the_muzzle_and_bullets_stop_at_ground_or_off_screen() {
		PlayerMovement hero = Hero();
		// The 10-wide ledge is centred on the muzzle's x of 40 with its top at y = -12; while it
		// is active, Shoot spawns nothing.
		BoxCollider2D ledge = Ground(40, -12, 10);
		Engine.Frame();
		hero.Shoot();
		Assert.Empty(Bullets("Bullet(Clone)"));
		ledge.gameObject.SetActive(false);
		hero.Shoot();
		HeroBulletObj bullet = Bullets("Bullet(Clone)").Single();
		// Touching the hero's own collider leaves the bullet alive.
		bullet.SendMessage("OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
		Engine.Frame();
		Assert.True(bullet);
		// A ground collider destroys the first bullet, while the second shot leaves exactly one
		// bullet for the off-screen check.
		bullet.SendMessage("OnTriggerEnter2D", Ground(0, -100));
		hero.Shoot();
		Engine.Frame();
		Assert.False(bullet);
		bullet = Bullets("Bullet(Clone)").Single();
		bullet.SendMessage("OnBecameInvisible");
		Engine.Frame();
		Assert.False(bullet);
	}

	[Fact]
	public void A_hit_costs_a_life_respawns_at_the_checkpoint_fades_and_ignores_input_briefly() {
		PlayerMovement hero = Hero();
		Engine.Frame();
		Transform checkpoint = new GameObject("Checkpoint1").transform;
		checkpoint.position = new Vector3(100, 0, 0);
		hero.SetHeroResetPst(checkpoint);
		Assert.True(hero.checkpointLbl.activeSelf);
		hero.transform.position = new Vector3(300, 0, 0);
		// The kill zone takes the hero from 3 lives to 2 and puts him at the checkpoint's x of
		// 100, faded to alpha 0.4.
		Make<HeroZoneKiller>().SendMessage("OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
		Assert.Equal("x 2", hero.livesLbl.text);
		Assert.Equal(100f, hero.transform.position.x);
		Assert.Equal(0.4f, hero.GetComponent<SpriteRenderer>().color.a);
		// Right after the hit, input is ignored; 0.3 s later it counts again.
		hero.SetH(1);
		Assert.Equal(0f, hero.h);
		Engine.Play(0.3f);
		hero.SetH(1);
		Assert.Equal(1f, hero.h);
		// At 0.8 s after the hit the fade is over but the checkpoint label still shows; by 2.1 s
		// it is hidden.
		Engine.Play(0.5f);
		Assert.Equal(1f, hero.GetComponent<SpriteRenderer>().color.a);
		Assert.True(hero.checkpointLbl.activeSelf);
		Engine.Play(1.3f);
		Assert.False(hero.checkpointLbl.activeSelf);
	}

	[Fact]
	public void The_muffin_kills_only_when_grounded_and_the_last_life_loads_game_over() {
		PlayerMovement hero = Hero();
		hero.lives = 2;
		Engine.Frame();
		Collider2D body = hero.GetComponent<BoxCollider2D>();
		MuffinKillerZone muffin = Make<MuffinKillerZone>();
		hero.transform.position = new Vector3(0, 300, 0);
		// At y = 300 the hero is not grounded, so the muffin does nothing; at the origin it costs
		// a life.
		muffin.SendMessage("OnTriggerEnter2D", body);
		Assert.Equal(2, hero.lives);
		hero.transform.position = Vector3.zero;
		muffin.SendMessage("OnTriggerEnter2D", body);
		Assert.Equal(1, hero.lives);
		// Touching an enemy takes the last life, and the frame after loads the game-over scene.
		Enemy().SendMessage("OnTriggerEnter2D", body);
		Engine.Frame();
		Assert.Equal(gameOver, Application.loadedLevelName);
	}

	[Fact]
	public void A_jelly_bean_counts_once_and_a_life_pickup_adds_a_life_and_goes_at_once() {
		PlayerMovement hero = Hero();
		Collider2D body = hero.GetComponent<BoxCollider2D>();
		GrageaObj bean = Make<GrageaObj>(), life = Make<GrageaObj>();
		bean.anim = bean.gameObject.AddComponent<Animator>();
		life.objIsLives = true;
		// The second touch of the same bean is not counted again, so the label reads "x 1".
		bean.SendMessage("OnTriggerEnter2D", body);
		bean.SendMessage("OnTriggerEnter2D", body);
		life.SendMessage("OnTriggerEnter2D", body);
		Engine.Frame();
		Assert.Equal("x 1", hero.grageasLbl.text);
		Assert.Equal(true, bean.anim.parameters["taken"]);
		// The life pickup raises the starting 3 lives to 4 and is gone after one frame. The bean
		// stays until FreeGragea.
		Assert.Equal(4, hero.lives);
		Assert.False(life);
		Assert.True(bean);
		bean.FreeGragea();
		Engine.Frame();
		Assert.False(bean);
	}

	[Fact]
	public void An_enemy_shoots_both_ways_while_visible_stops_when_not_and_a_hit_fades_it() {
		GelatinaEnemigoObj enemy = Enemy();
		enemy.shootingType = GelatinaEnemigoObj.ShootingType.both;
		Engine.Frame();
		enemy.SendMessage("OnBecameVisible");
		// Told twice that it is visible, the enemy still fires one pair in 0.6 s at a 0.5 s
		// interval, right then left.
		enemy.SendMessage("OnBecameVisible");
		Engine.Play(0.6f);
		Assert.Equal(new[] { 1, -1 }, Bullets().Select(b => b.direction));
		enemy.SendMessage("OnBecameInvisible");
		// Once invisible it fires nothing more in a whole second.
		Engine.Play(1f);
		Assert.Equal(2, Bullets().Length);
		// A hit fades the enemy to alpha 0.1; 0.1 s later it is back to 1.
		enemy.SendMessage("Damage");
		Assert.Equal(0.1f, enemy.GetComponent<SpriteRenderer>().color.a);
		Engine.Play(0.1f);
		Assert.Equal(1f, enemy.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void The_boss_grows_fills_its_bar_stops_shooting_at_15_lives_and_at_0_removes_its_part() {
		PlayerMovement hero = Hero();
		hero.killEnemyAudio = new AudioClip();
		GelatinaEnemigoObj boss = Enemy(17);
		boss.isBoss = true;
		boss.livesSpr = Make<UISprite>();
		GameObject bar = boss.bossLivesCont = new GameObject("BossLives"), part = boss.deleteAfterDeath = new GameObject("BossPart");
		bar.SetActive(false);
		Engine.Frame();
		boss.SendMessage("OnBecameVisible");
		Assert.True(bar.activeSelf);
		// Two hits take the boss from 17 lives to 15; its scale becomes 1.1025 (1.05 × 1.05) and
		// its bar 0.6.
		boss.SendMessage("Damage");
		boss.SendMessage("Damage");
		Assert.Equal(0.6f, boss.livesSpr.fillAmount);
		Assert.Equal(1.1025f, boss.transform.localScale.x, 4);
		// At 15 lives it fires no bullet in a whole second.
		Engine.Play(1f);
		Assert.Empty(Bullets());
		// Fifteen more hits reach 0 lives. The boss and its extra part are destroyed, the bar is
		// hidden and the death particle shows for less than 0.3 s.
		for (int i = 0; i < 15; i++) boss.SendMessage("Damage");
		Engine.Frame();
		Assert.False(boss || part || bar.activeSelf);
		Assert.Contains(hero.killEnemyAudio, hero.audio.played);
		Assert.True(boss.particle.activeSelf);
		Engine.Play(0.3f);
		Assert.False(boss.particle);
	}

	/// <summary>
	/// A 128 × 32 platform at x = 0 and the given height.
	/// </summary>
	T Platform<T>(float y) where T : MonoBehaviour {
		T platform = Make<T>();
		platform.gameObject.AddComponent<SpriteRenderer>().size = new Vector3(128, 32, 1);
		platform.transform.position = new Vector3(0, y, 0);
		return platform;
	}

	[Fact]
	public void A_horizontal_platform_derives_its_limit_moves_scaled_turns_and_carries_the_hero_while_touching() {
		Screen.width = 1280;
		Make<CameraMovement>();
		PlayerMovement hero = Hero();
		HorizontalMov platform = Platform<HorizontalMov>(-40);
		platform.maxPstX = 640;
		platform.movAmplitude = 4;
		platform.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = hero.gameObject });
		Engine.Play(1f);
		// With the screen 1280 wide and maxPstX of 640, the platform derives a minPstX of 448.
		Assert.Equal(448f, platform.minPstX);
		Assert.Equal(2.5f * 60, platform.transform.position.x, 3);
		// Carried from the end of the first frame's 3-unit step.
		Assert.Equal(platform.transform.position.x - 3, hero.transform.position.x, 3);
		Assert.Equal(platform.transform, hero.transform.parent);
		// After another 1.1 s the platform has turned, so its x falls over the next 0.4 s.
		Engine.Play(1.1f);
		float x = platform.transform.position.x;
		Engine.Play(0.4f);
		Assert.True(platform.transform.position.x < x);
		// Lifting the hero off the platform ends the carry, and one frame later he has no parent.
		hero.transform.position = new Vector3(0, 300, 0);
		Engine.Frame();
		Assert.Null(hero.transform.parent);
	}

	[Fact]
	public void A_vertical_platform_derives_its_limit_moves_up_and_carries_the_hero_while_touching() {
		PlayerMovement hero = Hero();
		VerticalMov platform = Platform<VerticalMov>(-40);
		platform.minPstY = 512;
		platform.movAmplitude = 3;
		platform.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = hero.gameObject });
		Engine.Frame();
		// With a minPstY of 512, the platform derives a maxPstY of 640, and one frame with
		// amplitude 3 lifts it 2.4.
		Assert.Equal(640f, platform.maxPstY);
		Assert.Equal(-40f + 2.4f, platform.transform.position.y, 4);
		Assert.Equal(platform.transform, hero.transform.parent);
		hero.transform.position = new Vector3(300, 0, 0);
		Engine.Frame();
		Assert.Null(hero.transform.parent);
	}

	[Fact]
	public void The_clock_counts_mm_ss_each_second_and_rolls_over_the_minute() {
		TimeLbl clock = Make<TimeLbl>();
		clock.timeLbl = Label();
		// After 1.1 s the clock shows one whole second; 60 s more rolls it to 01:01, with sec
		// holding 61.
		Engine.Play(1.1f);
		Assert.Equal("00:01", clock.timeLbl.text);
		Engine.Play(60f);
		Assert.Equal("01:01", clock.timeLbl.text);
		Assert.Equal(61, TimeLbl.sec);
	}

	/// <summary>
	/// The container stays inactive while the labels are wired. Activating it last lets the panel
	/// show the hero's values, which the tests read at once.
	/// </summary>
	SettingsCntr Panel(PlayerMovement hero) {
		GameObject cont = new GameObject("Settings");
		cont.SetActive(false);
		SettingsCntr panel = cont.AddComponent<SettingsCntr>();
		panel.player = hero;
		panel.cont = cont;
		panel.moveForce = Label();
		panel.jumpForce = Label();
		panel.gravityScale = Label();
		panel.linearDrag = Label();
		panel.maxSpeed = Label();
		cont.SetActive(true);
		return panel;
	}

	[Fact]
	public void The_tuning_panel_shows_the_hero_physics_and_applies_the_changed_values_on_ok() {
		PlayerMovement hero = Hero();
		SettingsCntr panel = Panel(hero);
		// The hero's defaults: move and jump force 150000, gravity 1, drag 0, max speed 5.
		Assert.Equal("150000 150000 1 0 5", string.Join(" ", new[] { panel.moveForce, panel.jumpForce, panel.gravityScale, panel.linearDrag, panel.maxSpeed }.Select(l => l.text)));
		panel.maxSpeed.text = "8";
		panel.linearDrag.text = "0.5";
		// OK applies the edited values and closes the panel.
		panel.SendMessage("OnClick");
		Assert.Equal(8f, hero.maxSpeed);
		Assert.Equal(0.5f, hero.rigidbody2D.drag);
		Assert.False(panel.cont.activeSelf);
	}

	[Fact]
	public void The_tuning_panel_stays_open_on_a_non_numeric_field_and_its_switches_swap_the_layouts() {
		PlayerMovement hero = Hero();
		SettingsCntr panel = Panel(hero);
		panel.moveForce.text = "9";
		panel.jumpForce.text = "high";
		panel.maxSpeed.text = "8";
		// Fields apply in order until one fails: moveForce, ahead of the bad jumpForce, takes 9,
		// while maxSpeed after it stays 5 and the panel stays open.
		panel.SendMessage("OnClick");
		Assert.Equal(9f, hero.moveForce);
		Assert.Equal(5f, hero.maxSpeed);
		Assert.True(panel.cont.activeSelf);
		panel.canvas = new GameObject("Canvas");
		// One object stands for all three HUD buttons, so its active state shows which layout is
		// on.
		panel.btnLeft = panel.btnRight = panel.btnJump = new GameObject("HUDButtons");
		panel.btnLeft.SetActive(false);
		panel.ngui = panel.uni46 = true;
		// With both switches on, OK hides the canvas and shows the buttons; with ngui off it does
		// the reverse. maxSpeed stays 5 because jumpForce is still bad.
		panel.SendMessage("OnClick");
		Assert.False(panel.canvas.activeSelf);
		Assert.True(panel.btnLeft.activeSelf);
		panel.ngui = false;
		panel.SendMessage("OnClick");
		Assert.True(panel.canvas.activeSelf);
		Assert.False(panel.btnLeft.activeSelf);
		Assert.Equal(5f, hero.maxSpeed);
	}

	[Fact]
	public void The_screen_fit_moves_the_camera_and_scales_the_background_for_the_aspect() {
		Screen.width = 1280;
		Screen.height = 720;
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 100, 0);
		StretchScene background = Make<StretchScene>();
		Engine.Frame();
		// At 1280 × 720 the camera moves to about x = -2701.9 and z = -10, keeping its y of 100;
		// the background's x scale becomes 4/3.
		Assert.Equal(-2701.9, camera.transform.position.x, 1);
		Assert.Equal(new Vector2(-10, 100), new Vector2(camera.transform.position.z, camera.transform.position.y));
		Assert.Equal(4 / 3f, background.transform.localScale.x, 5);
	}

	[Fact]
	public void The_background_grid_clones_18_rows_of_12_lines_224_apart() {
		Create grid = Make<Create>();
		grid.transform.position = new Vector3(5, 10, 0);
		grid.line = Engine.Prefab(new GameObject("line"));
		Engine.Frame();
		// 216 clones is 18 rows × 12. Their names run only from line-0 to line-11, so each row
		// repeats them.
		GameObject[] lines = Engine.objects.Where(g => g.name.StartsWith("line-")).ToArray();
		Assert.Equal(216, lines.Length);
		Assert.Equal("line-11", lines.Last().name);
		// The last clone's x is 11 × 224 = 2464, with no offset from the grid's x of 5. Its y adds
		// the grid's 10 to 17 × 224.
		Assert.Equal(new Vector3(11 * 224, 10 + 17 * 224, 0), lines.Last().transform.position);
	}
}
