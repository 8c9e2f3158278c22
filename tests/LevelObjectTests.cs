// The level objects do their part in a frame.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelObjectTests : Frame
{
	/// <summary>
	/// Places a sphere collider of the given radius at position; trigger picks a trigger zone, as
	/// the fan, vent, suction and level trigger use, or a solid body, as the walls, backstop and
	/// platform do.
	/// </summary>
	static GameObject Zone(string name, Vector3 position, float radius, bool trigger)
	{
		GameObject zone = LevelScene.Obj(name, null);
		zone.transform.position = position;
		SphereCollider c = zone.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return zone;
	}

	/// <summary>
	/// Plays ch01.lv03, which has no tutorial, then zeroes gravity and the character's velocity so
	/// that any motion measured afterwards comes from the object under test.
	/// </summary>
	GameObject PlayStill(System.Action change = null)
	{
		GameObject character = Play("ch01.lv03", change);
		Physics.gravity = Vector3.zero;
		character.rigidbody.velocity = Vector3.zero;
		return character;
	}

	[Fact]
	public void ShootersFireAndTheLaserHarmsUnlessAWallIsNearer()
	{
		GameObject character = PlayStill();
		GameObject bullet = Host.Asset("Bullet");
		bullet.AddComponent<Rigidbody>().useGravity = false;
		Shooter shooter = LevelScene.Obj("Shooter", null).AddComponent<Shooter>();
		shooter.transform.position = new Vector3(300, 0, 0);
		shooter.bullet = bullet; shooter.fireRateTime = 0.5f; shooter.shootForce = 1000;
		// With fireRateTime 0.5 a shot has left by 0.54 s, and force 1000 leaves that bullet
		// rising at 20.
		Run(0.54f);
		Assert.Equal(20, Find("Bullet(Clone)").rigidbody.velocity.y, 1);

		GameObject beam = Host.Asset("Beam");
		beam.AddComponent<LineRenderer>();
		Zone("Backstop", new Vector3(0, 60, 0), 5, false);
		LaserShooter laser = LevelScene.Obj("Laser", null).AddComponent<LaserShooter>();
		laser.transform.position = new Vector3(0, -30, 0);
		laser.bullet = beam; laser.fireRateTime = 0.2f; laser.shootForce = 200; laser.laserShootDuration = 0.5f;
		GameObject wall = Zone("Wall", new Vector3(0, -15, 0), 3, false);
		// The wall at y -15 stands between the laser at y -30 and the backstop at y 60, so the
		// beam stops near -16.9 and no life is lost; once the wall is destroyed the beam costs a
		// life within 0.3 s.
		Run(0.5f);
		Assert.Equal(3, Player3D.lives);
		Assert.Equal(-16.9f, Find("Beam(Clone)").GetComponent<LineRenderer>().positions[1].y, 1);
		Object.Destroy(wall);
		Run(0.3f);
		Assert.Equal(2, Player3D.lives);
		// With the backstop gone too, the beam runs its full shootForce of 200 above the laser, so
		// its end is at -30 + 200 = 170.
		Object.Destroy(Find("Backstop"));
		Run(2);
		Assert.Equal(1, Player3D.lives);
		Assert.Equal(170, GameObject.FindGameObjectsWithTag("Untagged").Last(g => g.name == "Beam(Clone)").GetComponent<LineRenderer>().positions[1].y, 1);

		// A shot lasts its duration from when it starts, whatever the physics step.
		Object.Destroy(laser.gameObject);
		Player3D.lives = 3;
		character.transform.position = new Vector3(50, 0, 0);
		Time.fixedDeltaTime = 0.04f;
		laser = LevelScene.Obj("Laser 2", null).AddComponent<LaserShooter>();
		laser.transform.position = new Vector3(0, -30, 0);
		laser.bullet = beam; laser.fireRateTime = 1.5f; laser.shootForce = 200; laser.laserShootDuration = 1;
		// With fireRateTime 1.5 and a duration of 1, a shot is still on at 2.2 s, so moving the
		// character back onto its line costs one life.
		Run(2.2f);
		character.transform.position = Vector3.zero;
		Run(0.1f);
		Assert.Equal(2, Player3D.lives);
	}

	[Fact]
	public void FansAndVentsPushAndPlatformsCarry()
	{
		GameObject character = PlayStill();
		GameObject fan = Zone("Fan", Vector3.zero, 10, true);
		FanWind wind = fan.AddComponent<FanWind>();
		wind.explosionPosition = LevelScene.Obj("Fan Origin", fan).transform;
		wind.explosionPosition.localPosition = new Vector3(0, -5, 0);
		wind.power = 500; wind.radius = 20; wind.upwardsModifier = 0;
		// The fan's origin sits 5 below its centre, and power 500 leaves the character rising at
		// between 0.5 and 1 after 1.04 s.
		Run(1.04f);
		Assert.InRange(character.rigidbody.velocity.y, 0.5f, 1);
		Object.Destroy(fan);

		character.rigidbody.velocity = Vector3.zero;
		GameObject vent = Zone("Vent", Vector3.zero, 10, true);
		PullerPusher pusher = vent.AddComponent<PullerPusher>();
		pusher.pullPosition = vent.transform; pusher.power = 1000;
		Run(1.04f);
		Assert.True(Common.isInsideVent);
		Assert.Equal(2, character.rigidbody.velocity.y, 1);
		// Lifting the character 100 up takes it out of the vent, and isInsideVent clears within
		// 0.04 s.
		character.transform.position = new Vector3(0, 100, 0);
		character.rigidbody.velocity = Vector3.zero;
		Run(0.04f);
		Assert.False(Common.isInsideVent);

		GameObject goal = Zone("Suction", new Vector3(0, 100, 0), 10, true);
		GoalSuctioner suction = goal.AddComponent<GoalSuctioner>();
		suction.pullPosition = goal.transform; suction.power = 500; suction.forceType = GoalSuctioner.ForceType.CONSTANT;
		Run(1.04f);
		Assert.Equal(0, character.rigidbody.velocity.y);
		// The suction only pulls while the static GoalSuctioner.suck is set: a second without it
		// leaves the velocity at 0, and 0.04 s with it gives 1 upward.
		GoalSuctioner.suck = true;
		Run(0.04f);
		Assert.Equal(1, character.rigidbody.velocity.y, 1);
		Object.Destroy(goal);
		character.rigidbody.velocity = Vector3.zero;
		Run(0.02f);

		// The platform sits just under the character at y 100; 0.2 s later it is at x 5 and has
		// carried the character to between x 4 and 5.
		GameObject platform = Zone("Platform", new Vector3(0, 95, 0), 2, false);
		MovingPlatform moving = platform.AddComponent<MovingPlatform>();
		moving.character = character; moving.platformSpeed = 0.5f; moving.timeMoving = 100;
		Run(0.2f);
		Assert.Equal(5, platform.transform.position.x, 1);
		Assert.InRange(character.transform.position.x, 4, 5);
	}

	[Fact]
	public void TriggersPlayTheirAnimationAndRespawn()
	{
		GameObject character = PlayStill();
		GameObject rocks = LevelScene.Obj("Rocks", null);
		LevelScene.Clip(rocks, "fall", 1);
		GameObject trigger = Zone("Trigger", new Vector3(0, 20, 0), 3, true);
		trigger.tag = "LevelTrigger";
		trigger.AddComponent<SpawnReset>();
		LevelScene.Clip(trigger, "trigger", 0.5f);
		LevelTrigger levelTrigger = trigger.AddComponent<LevelTrigger>();
		levelTrigger.triggers = rocks; levelTrigger.triggeredAnimation = "fall"; levelTrigger.respawns = true; levelTrigger.respawnTime = 2;
		levelTrigger.movesTo = LevelScene.Obj("Target", null);
		levelTrigger.movesTo.transform.position = new Vector3(0, 60, 0);
		Run(0.04f);
		character.transform.position = new Vector3(0, 20, 0);
		Run(0.04f);
		Assert.True(rocks.animation.IsPlaying("fall"));
		Assert.False(trigger.collider.enabled);
		Assert.Single(Find("Trigger Sound").audio.played);
		character.transform.position = Vector3.zero;
		Run(1);
		Assert.True(trigger.transform.position.y > 40);
		Run(1);
		Assert.Equal(20, trigger.transform.position.y, 1);
		Assert.True(trigger.collider.enabled);
	}

	[Fact]
	public void MoversTurnMoveAndGo()
	{
		GameObject character = PlayStill();
		Spinner spinner = LevelScene.Obj("Spinner", null).AddComponent<Spinner>();
		// With damping 90 the spinner turns 90 degrees about y in the one second run, and the
		// rotator swings a quarter turn about its pivot, from (10, 0, 0) up to y 10.
		spinner.damping = 90;
		Rotator rotator = LevelScene.Obj("Rotator", null).AddComponent<Rotator>();
		rotator.transform.position = new Vector3(10, 0, 0);
		rotator.target = LevelScene.Obj("Pivot", null).transform;
		rotator.damping = 90;
		RotatingObject rotating = LevelScene.Obj("Rotating", null).AddComponent<RotatingObject>();
		rotating.rotateSpeed = 1;
		MoveForward mover = LevelScene.Obj("Mover", null).AddComponent<MoveForward>();
		mover.multiplyer = 10;
		LevelScene.Obj("Debris", null).AddComponent<DestroyAfterTime>().maxTimeAlive = 0.5f;
		// The solid bullet at y 4 and the Debris with 0.5 s to live are both gone after the one
		// second run.
		GameObject bullet = Zone("Bullet", new Vector3(0, 4, 0), 1, false);
		bullet.AddComponent<DestroyOnCollision>();
		Voyeur voyeur = LevelScene.Obj("Voyeur", null).AddComponent<Voyeur>();
		voyeur.transform.position = new Vector3(0, 0, -50);
		voyeur.target = character.transform; voyeur.smooth = false; voyeur.lockOnDelay = 0;
		VoyeurEuler euler = LevelScene.Obj("Euler", null).AddComponent<VoyeurEuler>();
		// VoyeurEuler rewrites its limits: leftLimit 60 becomes 1/6, which is 60/360, and
		// rightLimit 300 becomes 7/6.
		euler.rightLimit = 300; euler.leftLimit = 60; euler.target = character.transform;
		Run(1);
		Assert.Equal(90, spinner.transform.eulerAngles.y, 0);
		Assert.Equal(10, rotator.transform.position.y, 0);
		Assert.Equal(50, rotating.transform.eulerAngles.z, 0);
		Assert.Equal(10, mover.transform.position.z, 0);
		Assert.Null(Find("Debris"));
		Assert.False(bullet);
		Assert.Equal(1, voyeur.transform.forward.z, 2);
		Assert.Equal(7f / 6, euler.rightLimit, 3);
		Assert.Equal(1f / 6, euler.leftLimit, 3);
		// While Common.isPaused is set, RotatingObject stays at 50 degrees.
		Common.isPaused = true;
		Run(0.1f);
		Assert.Equal(50, rotating.transform.eulerAngles.z, 0);
	}

	[Fact]
	public void AnimationHelpersWrappersAndMeshCombining()
	{
		GameObject fan = null;
		GameObject character = PlayStill(() =>
		{
			fan = LevelScene.Obj("Fan Blades", null);
			LevelScene.Clip(fan, "spin", 10);
			fan.animation.playAutomatically = true;
			StopAnimationOnLevelComplete stopper = fan.AddComponent<StopAnimationOnLevelComplete>();
			stopper.animationName = "spin"; stopper.maxTimeAlive = 0.5f;
		});
		// By the time Play returns, the autoplaying spin clip is already 3.1 s in.
		Assert.Equal(3.1f, fan.animation["spin"].time, 1);
		GameObject turning = LevelScene.Obj("Turning", null);
		LevelScene.Clip(turning, "turn", 10);
		turning.AddComponent<StopAnimOnRotation>();
		GameObject wallA = LevelScene.Obj("Wall A", null);
		LevelScene.Clip(wallA, "ch03lv07 Wall A", 2);
		ch03lv07animationController walls = wallA.AddComponent<ch03lv07animationController>();
		walls.WallB = LevelScene.Obj("Wall B", null);
		LevelScene.Clip(walls.WallB, "ch03lv07 Wall B", 2);
		walls.framesToBegin = 5; walls.position = 2;
		Run(0.04f);
		// StopAnimOnRotation lets the turning clip play until the object is rotated, here by 30
		// degrees, and the two walls both start within the next 0.2 s.
		Assert.True(turning.animation.isPlaying);
		Run(0.2f);
		Assert.True(wallA.animation.IsPlaying("ch03lv07 Wall A"));
		Assert.True(walls.WallB.animation.IsPlaying("ch03lv07 Wall B"));
		turning.transform.Rotate(new Vector3(0, 30, 0));
		Run(0.02f);
		Assert.False(turning.animation.isPlaying);

		// Once Level.isComplete is set the spin slows over maxTimeAlive 0.5, to about 0.5 after
		// 0.25 s and 0 after 0.55 s; the flag is cleared again for the checks below.
		Level.isComplete = true;
		Run(0.25f);
		Assert.InRange(fan.animation["spin"].speed, 0.4f, 0.6f);
		Run(0.3f);
		Assert.Equal(0, fan.animation["spin"].speed);
		Level.isComplete = false;

		GameObject glow = LevelScene.Obj("Glow", null, typeof(MeshRenderer));
		glow.AddComponent<RendererAlphaWrapper>().color = new Color(1, 1, 1, 0.25f);
		GameObject bar = LevelScene.Obj("Bar", null, typeof(UISprite));
		bar.AddComponent<UISpriteFillWrapper>().fillAmount = 0.75f;
		GameObject spline = LevelScene.Obj("Spline", null, typeof(RageSpline), typeof(RageSplineOutlineWrapper));
		GameObject group = LevelScene.Obj("Rocks", null);
		Material rock = new Material();
		for (int i = 0; i < 2; i++)
		{
			GameObject piece = LevelScene.Obj("Rock", group, typeof(MeshRenderer));
			piece.transform.localPosition = new Vector3(i * 10, 0, 0);
			piece.renderer.sharedMaterial = rock;
			// Two one-triangle meshes at x 0 and 10 share one material, so CombineChildren merges
			// them into six indices 0 to 5, and the last vertex, (1, 0, 0) of the second piece,
			// lands at x 11.
			piece.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.right }, triangles = new[] { 0, 1, 2 } };
		}
		group.AddComponent<CombineChildren>();
		GameObject faded = LevelScene.Obj("Faded", null, typeof(UISprite), typeof(UIWidgetTintFadeChildren));
		LevelScene.Obj("Faded Child", faded, typeof(UILabel));
		faded.GetComponent<UIWidgetTintFadeChildren>().minAlpha = 0.2f;
		// One 0.02 s frame is enough for each wrapper to pass on its value and for the fade to
		// bring both the parent sprite and its child label to minAlpha 0.2.
		faded.SendMessage("startFadeToMinAlpha");
		Run(0.02f);
		Assert.Equal(0.25f, glow.renderer.material.color.a);
		Assert.Equal(0.75f, bar.GetComponent<UISprite>().fillAmount);
		Assert.Equal(0.2f, Get<UILabel>("Faded Child").alpha);
		Assert.Equal(0.2f, faded.GetComponent<UISprite>().alpha);
		Assert.Equal(4, spline.GetComponent<RageSpline>().outlineNormalOffset);
		Mesh combined = group.GetComponent<MeshFilter>().mesh;
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, combined.triangles);
		Assert.Equal(11, combined.vertices[5].x, 3);
		Assert.True(group.renderer.enabled);
		Assert.False(group.transform.GetChild(0).gameObject.renderer.enabled);
	}
}
