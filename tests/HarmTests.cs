// Obstacles, lives, death and the level's restart; orbs.
using System.Linq;
using UnityEngine;
using Xunit;

public class HarmTests : Frame
{
	/// <summary>
	/// Builds an obstacle whose name and tag are both the given string, on layer 9 with a sphere
	/// collider of radius 2; made a child of the character, it touches the character at once.
	/// </summary>
	static GameObject Obstacle(string tag, GameObject parent)
	{
		GameObject obstacle = LevelScene.Obj(tag, parent);
		obstacle.tag = tag;
		obstacle.layer = 9;
		obstacle.AddComponent<SphereCollider>().radius = 2;
		return obstacle;
	}

	[Fact]
	public void ObstaclesTakeLivesAndTheThirdHitRestartsTheLevel()
	{
		GameObject moved = null, spawned = null, emitter = null;
		Behaviour enabler = null;
		GameObject character = Play(change: () =>
		{
			moved = LevelScene.Obj("Moving Block", null, typeof(SpawnReset));
			LevelScene.Clip(moved, "slide", 10);
			moved.animation.playAutomatically = true;
			enabler = LevelScene.Obj("Enabler", null, typeof(Spinner)).GetComponent<Spinner>();
			enabler.gameObject.AddComponent<ComponentEnabler>().components = new MonoBehaviour[] { (MonoBehaviour)enabler };
			emitter = LevelScene.Obj("Emitter", null, typeof(ParticleSystem), typeof(ParticleEnabler));
			LevelScene.Obj("Vent Sound", null, typeof(AudioSource), typeof(LoopableSoundEffect)).audio.clip = new AudioClip("Vent Sound", 9);
		});
		moved.transform.position = new Vector3(50, 50, 0);
		spawned = LevelScene.Obj("Shard", null, typeof(DestroyOnRestart));
		// Kept on the character, the obstacle goes on hitting: the first hit within 0.1 s takes a
		// life, none is lost over the next 1.5 s, and a second falls in the 0.5 s after that.
		GameObject obstacle = Obstacle("Obstacle", character);
		Run(0.1f);
		Assert.Equal(2, Player3D.lives);
		Assert.True(Player3D.isHarmed);
		Assert.Single(Find("Harm Sound").audio.played);
		Run(1.5f);
		Assert.Equal(2, Player3D.lives);
		Assert.True(Get<UISprite>("life3").fillAmount < 0.1f);
		Assert.Equal(1, Get<UISprite>("life2").fillAmount, 2);
		Assert.False(Find("Eye3").renderer.enabled);
		Assert.Equal(35, Find("Character Particles").particleSystem.emissionRate);
		Run(0.5f);
		Assert.Equal(1, Player3D.lives);
		Run(2.1f);
		Assert.True(Player3D.isDead);
		Assert.False(Find("CharacterSphere").renderer.enabled);
		// While the character is dead the test disables the enabler, deactivates the emitter and
		// leaves the Shard; the restart must undo the first two, destroy the Shard and send the
		// Moving Block from (50, 50, 0) back to the origin.
		Object.Destroy(obstacle);
		enabler.enabled = false;
		emitter.SetActive(false);
		Run(0.5f);
		Assert.False(Level.isStarted);
		Run(1.8f);
		Assert.True(Find("CharacterSphere").renderer.enabled);
		Assert.Equal(Vector3.zero, moved.transform.position);
		Assert.True(moved.animation.IsPlaying("slide"));
		Assert.InRange(moved.animation["slide"].time, 0, 2);
		Assert.False(spawned);
		Assert.True(enabler.enabled);
		Assert.True(emitter.activeSelf);
		Run(1.6f);
		Assert.True(Level.isStarted);
		Assert.Equal(3, Player3D.lives);
		Assert.False(Player3D.isDead);
		Assert.Equal(new[] { "Vent Sound", "Vent Sound" }, Find("Vent Sound").audio.played.Select(c => c.name).Take(2));
	}

	[Fact]
	public void DeathObstaclesKillAtOnceAndBreakablesChangeColourThenBreak()
	{
		GameObject character = Play();
		GameObject wall = Obstacle("BreakableObstacle", null);
		wall.AddComponent<MeshRenderer>();
		wall.transform.position = new Vector3(500, 0, 0);
		Breakable breakable = wall.AddComponent<Breakable>();
		breakable.lifeColors = new[] { Color.white, Color.green, Color.black };
		Run(0.02f);
		Assert.Equal(Color.white, wall.renderer.material.color);
		// Each pass puts the wall on the character for 0.04 s and takes it away, so every touch is
		// one hit; two hits step the colour white, green, black, and the third touch destroys the
		// wall without costing a life.
		for (int hit = 1; hit <= 2; hit++)
		{
			wall.transform.position = character.transform.position;
			Run(0.04f);
			wall.transform.position = new Vector3(500, 0, 0);
			Run(0.04f);
		}
		Assert.Equal(Color.black, wall.renderer.material.color);
		wall.transform.position = character.transform.position;
		Run(0.04f);
		Assert.False(wall);
		Assert.Equal(3, Player3D.lives);

		Obstacle("DeathObstacle", character);
		Run(0.04f);
		Assert.True(Player3D.isDead);
		Assert.Equal(0, Player3D.lives);
		Assert.Equal(0, Get<UISprite>("LifeBonus").fillAmount);
		Assert.False(character.GetComponent<InputHandler>().enabled);
	}

	[Fact]
	public void AnOrbFollowsCountsAndGivesALifeBack()
	{
		GameObject character = Play();
		Assert.Equal("3", Get<UILabel>("LabelTargetOrbs").text);
		// Dropping to 2 lives first shows the orb giving one back.
		Player3D.lives = 2;
		Run(0.02f);
		GameObject orbParent = Find("Orb Parent 2");
		character.transform.position = orbParent.transform.position;
		Run(0.04f);
		Assert.Equal(1, Player3D.orbsPickedup);
		Assert.Equal(3, Player3D.lives);
		Assert.True(Find("Eye3").animation.IsPlaying("eyeRespawn"));
		Assert.True(orbParent.GetComponent<OrbFollow>().getFollow());
		Assert.Single(Find("Orb Sound").audio.played);
		Run(1);
		Assert.Equal(character.transform.position.x, orbParent.transform.position.x, 0);
		// Another 0.2 s with the orb on the character must not count it twice.
		Run(0.2f);
		Assert.Equal(1, Player3D.orbsPickedup);
		Assert.Equal(3, Player3D.lives);
		character.GetComponent<CharacterSkin>().killAndFade("DeathObstacle");
		Run(1.5f);
		while (!Level.isStarted) Run(0.02f);
		Assert.Equal(LevelScene.orbPositions[1], orbParent.transform.position);
	}
}
