using GooglePlayGames;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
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
		loader.OnClickPrefs();
		loader.OnClick();
		Engine.Frame();
		Assert.Equal(GameConfig.levelCompleted, Application.loadedLevelName);
		int hits = Analytics.gua.sentHits.Count;
		LevelCompletedCntr c = LevelCompleted();
		Assert.Equal("TIME: 01:36", c.bottomLeftLbl.text);
		Assert.Equal("82", c.jellyBeansLbl.text);
		Assert.Equal("Chocolate 1", c.titleLevelLbl.text);
		Assert.IsType<PlayGamesPlatform>(Social.Active);
		Assert.Equal(100.0, Social.progress[GameConfig.achievements[0]]);
		Assert.Equal(100.0, Social.progress[GameConfig.achievements[6]]);
		Assert.Equal(96000, Social.scores[GameConfig.levels[0]]);
		Assert.Equal(hits + 1, Analytics.gua.sentHits.Count);
		Assert.Equal("Level 1 completed", Analytics.gua.sentHits[hits]["el"]);
	}

	[Fact]
	public void Level_completed_with_no_time_posts_no_score_and_translates_the_title() {
		Texts.SetES();
		GameConfig.currentLevel = GameConfig.LevelScenes.segundo_nivel_caramelo.ToString();
		LevelCompletedCntr c = LevelCompleted();
		Assert.Equal("TIEMPO: 00:00", c.bottomLeftLbl.text);
		Assert.Equal("Caramelo 2", c.titleLevelLbl.text);
		Assert.Equal(new[] { GameConfig.achievements[9] }, Social.progress.Keys);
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
		Engine.Frame();
		right.SendMessage("OnPress", true);
		Engine.Play(0.2f);
		Assert.Equal(hero.maxSpeed, hero.rigidbody2D.velocity.x);
		Assert.Equal(1f, hero.transform.localScale.x);
		left.SendMessage("OnPress", true);
		Engine.Frame();
		Assert.Equal(-1f, hero.transform.localScale.x);
		Assert.Equal(-hero.maxSpeed, hero.rigidbody2D.velocity.x);
		left.SendMessage("OnPress", false);
		Assert.Equal(0f, Param(hero.anim, "Speed"));
		Input.PressButton("Jump");
		Engine.Frame();
		Assert.True(hero.rigidbody2D.velocity.y > 0);
		Assert.Equal(false, Param(hero.anim, "Grounded"));
		Assert.Contains(hero.jumpAudio, hero.audio.played);
		hero.transform.position = new Vector3(0, 300, 0);
		hero.rigidbody2D.velocity = new Vector2(0, -5);
		float vy = hero.rigidbody2D.velocity.y;
		hero.Jump();
		Assert.Equal(vy, hero.rigidbody2D.velocity.y);
		Engine.Frame();
		Assert.Equal(true, Param(hero.anim, "land"));
		hero.rigidbody2D.velocity = Vector2.zero;
		hero.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.Equal(true, Param(hero.anim, "Grounded"));
		Assert.False(hero.lookForGrounded);
	}

	[Fact]
	public void Hero_follows_the_keyboard_axis_and_stops_when_it_is_released() {
		PlayerMovement hero = Hero();
		Input.SetAxis("Horizontal", -0.5f);
		Engine.Frame();
		Assert.Equal(-1f, hero.h);
		Input.SetAxis("Horizontal", 0);
		Engine.Frame();
		Assert.Equal(0f, hero.h);
	}
}
