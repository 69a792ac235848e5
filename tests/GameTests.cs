/*
 * Plays level 0 through the Engine frame loop and checks positions, counters, HUD text and
 * reloads. The constructor installs Level.Build and loads the scene, so each test starts with
 * fresh objects, but Engine.now and Input state are static and carry over between tests. Play
 * holds the same keys for every 0.1 s step, Find looks objects up by name, and Shots counts
 * Instantiate clones by name prefix.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	Controls ship;

	public GameTests () {
		Engine.builder = Level.Build;
		Engine.Load (0);
		ship = Find ("Ship").GetComponent<Controls> ();
	}

	/// <summary>
	/// A key passed here is held for all frames, so GetKeyDown sees one press per call, not one per
	/// frame.
	/// </summary>
	static void Play (int frames, params KeyCode[] keys) {
		for (int frame = 0; frame < frames; frame++) {
			Engine.Step (0.1f, keys);
		}
	}

	static GameObject Find (string name) => Engine.objects.Find (gameObject => gameObject.name == name);

	static Vector3 Position (string name) => Find (name).transform.position;

	/// <summary>
	/// BulletPrefab removed the templates from Engine.objects, so only "(Clone)" copies match. The
	/// prefix "Bullet" does not match "ShipBullet" or "TurretBullet".
	/// </summary>
	static string Shots (string prefab) => string.Join (" ", Engine.objects.FindAll (gameObject => gameObject.name.StartsWith (prefab)).ConvertAll (gameObject => gameObject.name));

	[Fact]
	public void Flight () {
		Play (5, KeyCode.W);
		Play (10, KeyCode.D);
		Play (5, KeyCode.W);
		Play (5, KeyCode.A);
		Assert.Equal (new Vector3 (10, -90, 0), ship.transform.position);
		Assert.Equal (-45, ship.transform.rotation.angle);
	}

	[Fact]
	public void Hyperjump () {
		Play (2, KeyCode.LeftShift);
		Assert.Equal (2, ship.HyperAmmo);
		for (int press = 0; press < 3; press++) {
			Play (1);
			Play (1, KeyCode.LeftShift);
		}
		// Four presses against HyperAmmo 3, with a jump of 30, are expected to give three jumps:
		// -100 + 90 = -10.
		Assert.Equal (-10, ship.transform.position.y);
	}

	[Fact]
	public void Shooting () {
		Play (7, KeyCode.Space);
		Transform bullet = Find ("ShipBullet(Clone)").transform;
		Assert.Equal (ship.Bulletspawner228.position, bullet.position);
		Play (5, KeyCode.Space);
		Assert.Equal (8, ship.ammo);
		// The clone started at the spawner, (0, -92), and 5 steps of 0.1 s at speed 60 move it 30
		// up, to -62.
		Assert.Equal (-62, bullet.position.y);
		ship.ammo = 0;
		Play (145, KeyCode.Space);
		Assert.Equal ("ShipBullet(Clone)", Shots ("ShipBullet"));
	}

	[Fact]
	public void Hud () {
		ship.ammo = 4;
		ship.HyperAmmo = 1;
		Play (1);
		Assert.StartsWith ("Ammo: 4 HyperJumps: 1", string.Join (" ", GUI.labels));
	}

	[Fact]
	public void Death () {
		foreach (Vector3 place in new [] { new Vector3 (-100, 50, 0), new Vector3 (0, 140, 0), new Vector3 (0, -155, 0), new Vector3 (-270, 0, 0), new Vector3 (270, 0, 0) }) {
			GameObject player = Find ("Ship");
			player.transform.localPosition = place;
			Play (40);
			// A reload builds a new Ship, so a different object means the ship died. The ship
			// field still points at the first one.
			Assert.NotSame (player, Find ("Ship"));
		}
	}

	[Fact]
	public void SpeedUp () {
		Play (10, KeyCode.A);
		Play (20, KeyCode.W);
		Assert.Equal (40, ship.Speed);
		Assert.Null (Find ("SpeedUp"));
	}

	[Fact]
	public void TurretFires () {
		Play (21);
		// This is the turret's spawner point: (-100, 100) with ahead -8.
		Assert.Equal (new Vector3 (-100, 92, 0), Position ("TurretBullet(Clone)"));
		Play (150);
		Assert.Equal (7, Shots ("TurretBullet").Split (' ').Length);
	}

	[Fact]
	public void ThreeBulletTurret () {
		Play (61);
		Assert.Equal ("Bullet228(Clone) Bullet1337(Clone) Bullet1488(Clone) Bullet228(Clone)", Shots ("Bullet"));
		Play (20);
		Assert.StartsWith ("Bullet1337", Shots ("Bullet"));
	}

	[Fact]
	public void ShootingDown () {
		Find ("Turret").transform.localPosition = Position ("Laser");
		ship.transform.localAngle = -90;
		Play (10, KeyCode.Space);
		Assert.NotNull (Find ("Laser"));
		Assert.NotNull (Find ("Turret"));
		GameObject bullet = Find ("ShipBullet(Clone)");
		Play (25);
		Assert.DoesNotContain (bullet, Engine.objects);
		Assert.Null (Find ("Laser"));
		Assert.Null (Find ("Turret"));
	}

	[Fact]
	public void MovingHazards () {
		Play (30);
		Assert.Equal (-12, Position ("TurretMoveBok").x);
		Assert.Equal (-54, Find ("TurretRotate").transform.rotation.angle);
		Assert.Equal (new Vector3 (221, 59, 0), Position ("Enemy"));
		// Three seconds at speed 5 along x gives -200 + 15. The meteor below falls 15 from 140 in
		// the same time.
		Assert.Equal (-185, Position ("Seeker").x);
		Assert.Equal (125, Position ("Meteor").y);
	}

	[Fact]
	public void Rescue () {
		Find ("Turret").transform.localPosition = Position ("Kosmonavt");
		Play (1);
		Assert.Equal (0, Application.loadedLevel);
		ship.transform.localPosition = Position ("Kosmonavt");
		Play (1);
		// LoadLevel only records the index, and Step loads that level at its end, so the change
		// shows after one frame.
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Greeting () {
		Play (1);
		Assert.Contains ("HAPPY NEW YEAR", GUI.labels);
	}
}
