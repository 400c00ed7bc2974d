/*
 * Plays level0 through the shared host and checks its objects: pushers, lift and steam, teleports,
 * falling blocks and lava drops, the magnet block, effects, the stone trap, enemies, damage and
 * volume. touch and leave with one name put the ball into or out of contact with that object, and
 * with two names they bring those two objects together. Waits advance play, and most tests first
 * wait 3.1 seconds. Ball and Body look up WhiluZ anew on each use, and Rolling prepares a stopped
 * ball for the velocity checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectTests : Play
{
	GG_rotation Ball { get { return Script<GG_rotation>("WhiluZ"); } }
	Rigidbody Body { get { return Obj("WhiluZ").rigidbody; } }

	// the level in play, the ball in ball form (no magnet pull) and at rest
	void Rolling()
	{
		Start("level0");
		Do("wait 3.1", "key Space", "wait 0.4");
		// Zeroing the velocity means each later velocity check sees only what the touched object
		// added.
		Body.velocity = Vector3.zero;
	}

	[Fact]
	public void PushersPushTheBallTheirWay()
	{
		Rolling();
		Vector3[] ways = { Vector3.up, Vector3.down, Vector3.right, Vector3.left,
			Vector3.up + Vector3.right, Vector3.up + Vector3.left, Vector3.down + Vector3.right, Vector3.down + Vector3.left };
		for (int i = 0; i < ways.Length; i++)
		{
			// Mode i follows the order of ways, and each push sets the velocity to exactly 20
			// units that way; for example, mode 4 gives (20, 20, 0).
			Script<Bouncy_script>("Bouncy").Destination = (Bouncy_script.Mode)i;
			Body.velocity = Vector3.zero;
			Do("touch Bouncy", "leave Bouncy");
			Assert.Equal(ways[i] * 20, Body.velocity);
		}

		Body.velocity = Vector3.zero;
		// After 0.48 seconds of contact the lift has raised the x velocity to about 24.
		Do("touch Lift", "wait 0.48");
		Assert.Equal(24f, Body.velocity.x, 1);
		Do("leave Lift");

		// the steam pushes while it works, not in its pause, and its damage follows
		while (Script<eDamageOnContact2Trigger>("LavaSteam").IsWork) Do("wait 0.02");
		Body.velocity = Vector3.zero;
		Ball.Health = 100;
		Do("touch LavaSteam", "wait 0.3");
		Assert.False(Script<eDamageOnContact2Trigger>("LavaSteam").IsWork);
		Assert.Equal(0f, Body.velocity.y);
		Assert.False(Obj("LavaSteam").GetComponent<ParticleEmitter>().emit);
		Do("wait 0.8");
		Assert.True(Script<eDamageOnContact2Trigger>("LavaSteam").IsWork);
		Assert.True(Body.velocity.y > 10 && Body.velocity.x < 0);
		Assert.True(Ball.Health < 100);

		// a steam vent without a sound works all the same
		GameObject vent = new GameObject("SilentSteam");
		vent.AddComponent<ParticleEmitter>();
		vent.AddComponent<LavaSteamEmitter>();
		Do("wait 2.1");
		Assert.True(vent.GetComponent<ParticleEmitter>().emit);
	}

	[Fact]
	public void TeleportCarriesTheBallToItsTargetPortAndBack()
	{
		Start("level0");
		// While teleporting, Body and Plane1 are hidden; 6 seconds later the ball stands at x -30
		// with GOpoint there and both sounds played in order, and Teleported clears 0.1 seconds
		// after that.
		Do("wait 3.1", "touch TeleportA", "wait 0.1");
		Assert.True(Ball.Teleported);
		Assert.False(Obj("Body").renderer.enabled || Obj("Plane1").renderer.enabled);
		Do("wait 6");
		Assert.Equal(-30f, Obj("WhiluZ").transform.position.x, 0);
		Assert.True(Obj("Body").renderer.enabled && Obj("Plane1").renderer.enabled);
		Assert.Equal(new Vector3(-30, -1.8f, 0), Ball.GOpoint);
		Assert.Equal("teleport on,teleport off", Obj("_Sound").audio.played);
		Do("wait 0.1");
		Assert.False(Ball.Teleported);

		// back the other way, once the ball has left the port it came out of
		Do("touch TeleportB", "leave TeleportB", "touch TeleportB", "wait 0.1");
		Assert.True(Ball.Teleported);
		Do("wait 6");
		Assert.Equal(30f, Obj("WhiluZ").transform.position.x, 0);
		Assert.Equal(new Vector3(30, -1.8f, 0), Ball.GOpoint);
	}

	[Fact]
	public void DropBlocksFallAndLand()
	{
		Start("level0");
		Do("wait 3.1");
		// DropBlock gains a rigidbody only after the ball touches and leaves it; landing on Block2
		// removes the rigidbody again and leaves DropEffect at its position.
		Assert.Null(Obj("DropBlock").rigidbody);
		Assert.True(Obj("DropBlockAwake").rigidbody.useGravity);
		Do("touch DropBlock", "leave DropBlock");
		Assert.True(Obj("DropBlock").rigidbody.useGravity);
		Do("touch Block2 DropBlock", "wait 0.1");
		Assert.Null(Obj("DropBlock").rigidbody);
		Assert.Equal(Obj("DropBlock").transform.position, Obj("DropEffect(Clone)").transform.position);
		// DropBlockAwake falls from the start, and on hitting Block3 it is destroyed with an
		// effect and the crash sound.
		Do("touch Block3 DropBlockAwake", "wait 0.1");
		Assert.Null(Obj("DropBlockAwake"));
		Assert.NotNull(Obj("DestroyEffect(Clone)"));
		Assert.Equal("crash", Obj("_Sound").audio.played);
	}

	[Fact]
	public void LavaDropsFallAndSplash()
	{
		Start("level0");
		// The first drop appears between 1.9 and 2.1 seconds near y 8 and is near y 5 a second
		// later; both positions are compared rounded to whole numbers.
		Do("wait 1.9");
		Assert.Null(Obj("LavaDrop(Clone)"));
		Do("wait 0.2");
		Assert.Equal(8f, Obj("LavaDrop(Clone)").transform.position.y, 0);
		Do("wait 1");
		Assert.Equal(5f, Obj("LavaDrop(Clone)").transform.position.y, 0);
		Do("touch Block2 LavaDrop(Clone)", "wait 0.1");
		Assert.Null(Obj("LavaDrop(Clone)"));
		Assert.NotNull(Obj("LavaSplash(Clone)"));
	}

	[Fact]
	public void MagnetBlockSwitchesBetweenMagnetAndNot()
	{
		Start("level0");
		Do("wait 3.1");
		Assert.Equal("_Map_no_magnet", Obj("MagnetBlock").transform.parent.name);
		// Two Space presses after touching the block make it the ball's GOpointGO, yet 1.8 seconds
		// later it is still under _Map_no_magnet, black, with CubeLighting1 off.
		Do("wait 1", "touch MagnetBlock", "leave MagnetBlock");
		Do("key Space", "key Space", "wait 0.1");
		Assert.Equal("MagnetBlock", Ball.GOpointGO);
		Do("wait 1.8");
		Assert.Equal("_Map_no_magnet", Obj("MagnetBlock").transform.parent.name);
		Assert.Equal(Color.black, Obj("MagnetBlock").renderer.material.color);
		Assert.False(Obj("CubeLighting1").renderer.enabled);
		Do("key Space", "key Space", "wait 0.1");
		Assert.Equal("", Ball.GOpointGO);
		// After two presses have cleared GOpointGO and a further 2 seconds have passed, two more
		// presses move the block under _Map and catch it again.
		Do("wait 2", "key Space", "key Space", "wait 0.1");
		Assert.Equal("_Map", Obj("MagnetBlock").transform.parent.name);
		Assert.Equal("MagnetBlock", Ball.GOpointGO);
	}

	[Fact]
	public void EffectsFlashScrollTurnAndFollow()
	{
		Start("level0");
		// FlashBlock starts red, is mixed at 1.5 seconds, nearly full blue at 1.95 and nearly full
		// red again at 2.95.
		Assert.Equal(new Color(1, 0, 0, 1), Obj("FlashBlock").renderer.material.color);
		Do("wait 1.5");
		Color half = Obj("FlashBlock").renderer.material.color;
		Assert.True(half.r < 1 && half.b > 0);
		Do("wait 0.45");
		Assert.InRange(Obj("FlashBlock").renderer.material.color.b, 0.9f, 1);
		Do("wait 1");
		Assert.InRange(Obj("FlashBlock").renderer.material.color.r, 0.9f, 1);

		Assert.True(Obj("LavaSurface").renderer.material.mainTextureOffset.x > 0);
		Assert.Equal(Obj("LavaSurface").renderer.material.mainTextureOffset, Obj("LavaSurface").renderer.material.GetTextureOffset("_BumpMap"));
		Vector3 toParent = (Obj("Brix").transform.position - Obj("BrixStone").transform.position).normalized;
		// BrixStone's forward axis must point at its parent Brix to within 0.01.
		Assert.True(Vector3.Distance(Obj("BrixStone").transform.rotation * Vector3.forward, toParent) < 0.01f);
		Assert.NotEqual(Quaternion.identity.z, Obj("Tube_001_").transform.rotation.z);

		Quaternion spark = Obj("Spark").transform.rotation, propeller = Obj("Propeller").transform.rotation;
		Do("wait 0.5");
		// Pig keeps 2 units to the left of the ball on x, and after LeftArrow it keeps 2 units to
		// the right.
		Assert.Equal(Obj("WhiluZ").transform.position.x - 2, Obj("Pig").transform.position.x);
		Do("hold LeftArrow", "wait 0.1");
		Assert.Equal(Obj("WhiluZ").transform.position.x + 2, Obj("Pig").transform.position.x);
		// Giving the ball x velocity turns both the Propeller and the Spark.
		Body.velocity = new Vector3(5, 0, 0);
		Do("wait 0.1");
		Assert.NotEqual(propeller.y, Obj("Propeller").transform.rotation.y);
		Assert.NotEqual(spark.z, Obj("Spark").transform.rotation.z);
	}

	[Fact]
	public void StoneTrapDropsItsStonesOnceAndTheyGo()
	{
		Start("level0");
		Do("wait 3.1", "touch Kamnepad");
		Transform trap = Obj("Kamnepad").transform;
		GameObject[] stones = Enumerable.Range(0, trap.childCount).Select(i => trap.GetChild(i).gameObject).ToArray();
		Assert.Equal(2, stones.Length);
		Assert.True(stones.All(s => s.rigidbody.useGravity && s.GetComponent<DestroyOnTime>().RigidBodyHave));
		// A stone whose gravity is turned off by hand stays that way after a second touch, so the
		// trap drops only once; an object named stone still exists 2.6 seconds later and is gone
		// by 3.0.
		stones[0].rigidbody.useGravity = false;
		Do("leave Kamnepad", "touch Kamnepad", "wait 2.6");
		Assert.False(stones[0].rigidbody.useGravity);
		Assert.NotNull(Obj("stone"));
		Do("wait 0.4");
		Assert.Null(Obj("stone"));
	}

	[Fact]
	public void EnemiesMoveOnlyInPlayAndInReachAndTurnAtTheirAmplitude()
	{
		Start("level0");
		Vector3 crab = Obj("Krabplin").transform.position;
		Do("wait 2");
		// Nothing moves in the first 2 seconds; by 4.1 the crab has gone more than 0.5 to the
		// right and the other enemies have left their start places.
		Assert.Equal(crab, Obj("Krabplin").transform.position);
		Do("wait 1.1", "wait 1");
		Assert.True(Obj("Krabplin").transform.position.x > crab.x + 0.5f);
		Assert.True(Obj("ZKrabplin").transform.position != new Vector3(-14, -1.5f, 0));
		Assert.True(Obj("Bat").transform.position.y > 0.5f);
		Assert.True(Obj("SpikesWall").transform.position.z != 0);
		Do("wait 1.2");
		// By about 5.3 seconds the crab has reached its amplitude, so delta and both animations
		// run at -1.
		Assert.Equal(-1f, Script<Krabplin_script>("Krabplin").delta);
		Assert.Equal(-1f, Obj("Krabplin").animation["Default Take"].speed);
		Assert.Equal(-1f, Obj("Bat").animation["Default Take"].speed);

		// the statue jumps, and lands with its effect
		Assert.True(Obj("Statue").rigidbody.velocity.y >= 15);
		Do("touch Block4 Statue", "wait 0.1");
		Assert.NotNull(Obj("StatueDust(Clone)"));

		// out of reach, they stand still
		Do("touch Block5", "leave Block5", "wait 0.2");
		crab = Obj("Krabplin").transform.position;
		Do("wait 1");
		Assert.Equal(crab, Obj("Krabplin").transform.position);
	}

	[Fact]
	public void DamageLowersHealthKicksTheBallAndShows()
	{
		Rolling();
		Do("touch Mine", "wait 0.1");
		// The mine leaves Health at 5, is destroyed and replaced by its blast effect, and the
		// energy texture follows as health5.
		Assert.Equal(5, Ball.Health);
		Assert.True(Body.velocity.y > 10);
		Assert.Null(Obj("Mine"));
		Assert.NotNull(Obj("MineBoom(Clone)"));
		Assert.Equal("health5", Obj("GUI_Energy").guiTexture.texture.name);

		Body.velocity = Vector3.zero;
		Do("touch Spikes", "leave Spikes");
		// The spikes take one more point and kick the ball up again; the sounds so far are boom,
		// then hit.
		Assert.Equal(4, Ball.Health);
		Assert.True(Body.velocity.y > 10);
		Assert.NotNull(Obj("ScoresEffect(Clone)"));
		Assert.Equal("boom,hit", Obj("_Sound").audio.played);

		Do("touch FireZone", "wait 1.1");
		// After 1.1 seconds in FireZone health is 0, the zone's collider is gone and
		// MainGameScript is in gameover1.
		Assert.Equal(0, Ball.Health);
		Assert.Null(Obj("FireZone").collider);
		Assert.Equal("health0", Obj("HUD_Health_plane").renderer.material.GetTexture("_MainTex").name);
		Assert.Equal("gameover1", Script<MainGameScript>("Main Camera").GameState);
	}

	[Fact]
	public void VolumeSetInThePauseReachesEverySoundThatTheScriptsKeep()
	{
		Start("level0");
		// Escape opens the pause, the click at 553 215 sets the volume to about 0.23 and a second
		// Escape closes it; each listed AudioSource then has exactly that volume.
		Do("wait 3.1", "key Escape", "click 553 215", "key Escape", "wait 0.1");
		Assert.Equal(0.23f, Global.SoundVolume, 2);
		foreach (string name in new[] { "WhiluZ", "Ambient", "Krabplin", "LavaSteam", "_Sound" })
			Assert.Equal(Global.SoundVolume, Obj(name).audio.volume);
	}
}
