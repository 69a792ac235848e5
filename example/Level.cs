/*
 * Builds one scene in the Engine and drives it from the console. Build places the same objects for
 * any level number, using Place to create and register objects, Spawner to add muzzle points and
 * BulletPrefab to make unregistered templates for Instantiate. Main installs Build as
 * Engine.builder so that reloads rebuild the scene, then runs one 0.1 s step per input line.
 */
using System;
using UnityEngine;

public static class Level {

	public static void Build (int level) {
		Console.WriteLine ($"level {level} loaded");
		Controls controls = new Controls { Speed = 20, SpeedR1 = -90, SpeedR2 = 90, Rotation228 = new Vector3 (0, 0, 1), direction = new Vector3 (0, 1, 0),
			HyperAmmo = 3, VectorHyper = new Vector3 (0, 30, 0), Bullet228 = BulletPrefab ("ShipBullet", 60), ammo = 10, FireRate = 0.5f };
		controls.Bulletspawner228 = Spawner (Place ("Ship", 0, -100, 5, controls), 8);
		// Must follow Place, which is what sets controls.gameObject; before that the field is
		// null.
		controls.gameObject.tag = "Player";
		Turret turret = new Turret { Bullet228 = BulletPrefab ("TurretBullet", -30), FireRate = 2 };
		turret.BulletTurretSpawner = Spawner (Place ("Turret", -100, 100, 5, turret, new TurretDie ()), -8);
		Turret_different different = new Turret_different { Bullet228 = BulletPrefab ("Bullet228", -30), Bullet1337 = BulletPrefab ("Bullet1337", -30),
			Bullet1488 = BulletPrefab ("Bullet1488", -30), FireRate = 1, DestroyTime = 5, GettingAwake = 2 };
		different.BulletTurretSpawner = Spawner (Place ("TurretDifferent", 100, 100, 0, different), -8);
		Place ("TurretMoveBok", 0, 120, 0, new TurretMoveBok { Vector228 = new Vector3 (1, 0, 0), Speed = 10, duration = 2 });
		Place ("TurretRotate", -200, 0, 0, new Turret_rotate { Vector228 = new Vector3 (0, 0, 1), Speed = 45, duration = 2 });
		LaserDeath laser = new LaserDeath ();
		laser.Laser = Place ("Laser", 150, -100, 5, laser);
		Place ("Enemy", 200, 50, 0, new EnemyMove { EnemyMoving = new Vector3 (1, 0, 0), EnemyRotation = new Vector3 (0, 0, 90), SpeedEnemy = 10 });
		TurretSeeker seeker = new TurretSeeker { Mooving = new Vector3 (1, 0, 0), Speed = 5 };
		seeker.Enemy = Place ("Seeker", -200, -100, 0, seeker).transform;
		Place ("Meteor", -250, 140, 0, new meteor { VectorMeteor = new Vector3 (1, -1, 0), SpeedMeteor = 5 });
		Place ("Kosmonavt", -200, 100, 5, new Kosmonavt ());
		Place ("SpeedUp", -40, -100, 3).tag = "SpeedUp";
		Place ("HappyNewYear", 0, 0, 0, new HappyNewYear ());
	}

	/// <summary>
	/// A radius of 0 adds no Collider2D, so such objects never take part in trigger checks.
	/// Back-links are set after the collider is added, so the collider also gets its gameObject.
	/// </summary>
	static GameObject Place (string name, float x, float y, float radius, params Component[] components) {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.localPosition = new Vector3 (x, y, 0);
		gameObject.components.AddRange (components);
		if (radius > 0) {
			gameObject.components.Add (new Collider2D { radius = radius });
		}
		gameObject.components.ForEach (component => component.gameObject = gameObject);
		Engine.objects.Add (gameObject);
		return gameObject;
	}

	/// <summary>
	/// Transform.position turns localPosition by the owner's angle, so the point stays ahead of the
	/// owner as it rotates: Ship at (0, -100) with ahead 8 gives (0, -92), and Turret at (-100,
	/// 100) with -8 gives (-100, 92).
	/// </summary>
	static Transform Spawner (GameObject owner, float ahead) => new Transform { parent = owner.transform, localPosition = new Vector3 (0, ahead, 0) };

	static GameObject BulletPrefab (string name, float speed) {
		Bullet bullet = new Bullet { Speed = speed, Vector228 = new Vector3 (0, 1, 0) };
		bullet.transform228 = Place (name, 0, 0, 1, bullet).transform;
		bullet.gameObject.tag = "Bullet";
		// Once unregistered, the template gets no Start or Update calls and no collisions, but
		// Instantiate still copies it. Its transform228 points at its own transform, which the
		// copy remaps to the clone's transform.
		Engine.objects.Remove (bullet.gameObject);
		return bullet.gameObject;
	}

	static void Main () {
		Engine.builder = Build;
		Engine.Load (0);
		for (int frame = 1; Console.ReadLine () is string line; frame++) {
			// Each line lists the key names held for that step, such as "W Space". An empty line
			// releases all keys, and a name outside KeyCode makes Enum.Parse throw. The loop ends
			// when ReadLine returns null.
			Engine.Step (0.1f, Array.ConvertAll (line.Split (' ', StringSplitOptions.RemoveEmptyEntries), Enum.Parse<KeyCode>));
			Console.WriteLine ($"{frame / 10f:0.0} s | {string.Join (" | ", GUI.labels)} | " + string.Join (" ", Engine.objects.ConvertAll (gameObject =>
				$"{gameObject.name} ({gameObject.transform.position.x:0.0}, {gameObject.transform.position.y:0.0})")));
		}
	}
}
