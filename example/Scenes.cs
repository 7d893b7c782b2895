using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes, built in code from the game's classes as the editor would hold them. Art is blank
/// placeholders: textures, clips and particle systems that have names only.
/// </summary>
public static class Scenes
{
	public static readonly string[] Names = { "menu", "menu", "level1", "level2", "level3", "level4" };
	static readonly string[] Surfaces = { "Default", "Concrete", "Wood", "Metal", "Ground", "Body" };
	static readonly string[] Guns = { "Knife", "Pistol", "Shotgun", "SMG", "AutoRifle", "Sniper", "Launcher" };
	public static GameObject Player, Hud;
	public static gui_Level Menu;

	public static void Setup ()
	{
		Engine.Scenes = Names;
		Engine.Build = Build;
	}

	static void Build (int index)
	{
		if (index < 2)
		{
			new GameObject("LevelSelect").AddComponent<levels>().ourSkin = Skin("", "level1", "level2", "level3", "level4", "level5", "level6", "level7", "level8", "locked");
			return;
		}
		// The decal and the particle systems are templates, as prefabs are: hidden until cloned.
		GameObject decal = Hidden("Decal");
		decal.AddComponent<Renderer>();
		decal.AddComponent<BulletDecal>();
		object[] assets = Surfaces.SelectMany(s => new object[] {
			new Texture2D { name = "tex" + s }, new AudioClip { name = "snd" + s }, Hidden("prt" + s).AddComponent<ParticleSystem>() }).ToArray();

		// The player faces +z at the origin; its camera's children are the weapons, made before
		// PlayerController so that their Start runs before it hides them.
		Player = Make("Player", null, 0, 0, 0);
		Player.tag = "Player";
		Player.AddComponent<CharacterController>();
		GameObject camera = Make("Camera", Player.transform, 0, 0.3f, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<PlayerCamera>();
		foreach (string gun in Guns)
			Gun(gun, camera.transform, decal, assets).tag = "PlayerWeapon";
		GameObject laser = Make("Laser", camera.transform.FindChild("AutoRifle"), 0, 0, 0.2f);
		laser.AddComponent<LineRenderer>();
		laser.AddComponent<LaserScore>();
		Make("LaserDot", laser.transform, 0, 0, 0);
		PlayerController controller = Player.AddComponent<PlayerController>();
		controller.ourSkin = Skin("", "", "", "", "", "", "fire", "", "", "", "", "", "", "", "", "movepad", "weapon");
		controller.CurrentWeaponIndex = 4;
		Player.AddComponent<Health>().Regeneration = true;

		Enemy("Enemy1", 0, 10, decal, assets);
		Enemy("Enemy2", 6, 12, decal, assets).GetComponent<Health>().ArmorType = ArmorTypes.Medium;
		GameObject barrel = Target("Barrel", "DestroyableObject", -5, 5, 0.6f);
		Health barrelHealth = barrel.AddComponent<Health>();
		barrelHealth.CurrentHealth = barrelHealth.MaxHealth = 20;
		barrel.AddComponent<DestroyableObject>();
		barrel.AddComponent<Rigidbody>();
		Target("Wall", "matConcrete", -8, 0, 1);
		Target("Crate", "matWood", 8, 0, 1);
		Target("Container", "matMetal", 0, -8, 1);
		Target("Mound", "matGround", 5, -5, 1);

		// The HUD sits at viewport point (0.5, 0.5); its Score and best texts are the ones tagged score and best.
		Hud = Make("HUD", null, 0.5f, 0.5f, 0);
		Make("crossaimgo", Hud.transform, 0, 0, 0).AddComponent<GUITexture>();
		foreach (string text in new[] { "AProj", "ADev", "CAmmo", "CHealth", "Score", "best" })
			Make(text, Hud.transform, 0, 0, 0).AddComponent<GUIText>();
		Hud.transform.FindChild("Score").gameObject.tag = "score";
		Hud.transform.FindChild("best").gameObject.tag = "best";
		Hud.AddComponent<SimpleGUI>();

		gui_Level menu = Menu = new GameObject("LevelMenu").AddComponent<gui_Level>();
		menu.level_Skin = Skin("", "pause", "resume", "replay", "mainmenu", "nextlevel");
		menu.pausebox = new Texture { name = "pausebox" };
		menu.quitbox = new Texture { name = "quitbox" };
		menu.nextlevelbox = new Texture { name = "nextlevelbox" };
	}

	static GameObject Make (string name, Transform parent, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Hidden (string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static GameObject Target (string name, string tag, float x, float z, float radius)
	{
		GameObject g = Make(name, null, x, 0, z);
		g.tag = tag;
		g.AddComponent<SphereCollider>().radius = radius;
		return g;
	}

	// An enemy faces the player, with a soldier model (the first one's tagged Enemy01) and its own weapon.
	static GameObject Enemy (string tag, float x, float z, GameObject decal, object[] assets)
	{
		GameObject enemy = Target(tag, tag, x, z, 1);
		enemy.AddComponent<Health>();
		enemy.AddComponent<NavMeshAgent>();
		GameObject soldier = Make("MySoldier", enemy.transform, 0, 0, 0);
		soldier.AddComponent<Animation>();
		if (tag == "Enemy1")
		{
			soldier.tag = "Enemy01";
			soldier.AddComponent<Enemy01>();
		}
		Gun("myWeapon", enemy.transform, decal, assets).GetComponent<Weapon>().ShotDelay = 0.5f;
		enemy.AddComponent<SimpleAI>().MySoldier = soldier.transform;
		enemy.transform.rotation = Quaternion.LookRotation(new Vector3(-x, 0, -z));
		return enemy;
	}

	// A weapon with its clips, a muzzle and an ImpactManager whose fields are filled as the inspector would.
	static GameObject Gun (string name, Transform parent, GameObject decal, object[] assets)
	{
		GameObject gun = Make(name, parent, 0, 0, 0);
		Animation clips = gun.AddComponent<Animation>();
		Weapon weapon = gun.AddComponent<Weapon>();
		foreach (string clip in new[] { weapon.IdleAnimName, weapon.WalkAnimName, weapon.ShotAnimName, weapon.ReloadAnimName, weapon.DropinAnimName, weapon.DropoutAnimName })
			clips[clip].length = clip == weapon.ReloadAnimName ? 1.0f : 0.2f;
		weapon.Muzzle = Make("Muzzle", gun.transform, 0, 0, 0.2f).transform;
		ImpactManager impacts = gun.AddComponent<ImpactManager>();
		impacts.DecalGO = decal;
		for (int i = 0; i < assets.Length; i++)
			typeof(ImpactManager).GetField(new[] { "tex", "snd", "prt" }[i % 3] + Surfaces[i / 3]).SetValue(impacts, assets[i]);
		return gun;
	}

	static GUISkin Skin (params string[] styles)
	{
		return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
	}
}
