/*
 * Runs the game headless for 3600 frames of 1/60 s against the engine stubs. A GameScene builds
 * every object. Each frame the loop scripts input, crate triggers, and hits or contacts on the
 * first zombie, then advances Engine.Frame. Each 60th frame it prints the scene index, balloon
 * sprite names, health, inventory and crate fill. Player equals null once a scene reload has
 * destroyed it, and a new GameScene then replaces the old scene.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static IngredientType;

// The host: a minute at 60 frames a second, printing the screen each second.
var scene = new GameScene();
for (var frame = 1; frame <= 3600; frame++)
{
    var zombie = scene.Zombies.GetComponentInChildren<Zombie>();
    // The stub camera maps this screen point to world (1, 1).
    Input.mousePosition = new Vector3(500, 400);
    // Engine.Frame clears ButtonsDown at its end, so the button must be added again every frame to
    // stay pressed.
    Input.ButtonsDown.Add("Fire1");
    if (frame % 240 == 0)
    {
        scene.Crate.SendMessage("OnTriggerEnter2D", scene.Player);
    }
    // Bullets, every other one of a wrong recipe; then the attack.
    if (zombie != null && frame % 30 == 0 && frame < 2400)
    {
        // frame % 30 == 0 makes frame % 60 either 0 or 30, so the recipe passed alternates between
        // Recipe and Recipe + 30; hits stop at frame 2400, which is 40 s.
        zombie.Hit(12, zombie.Recipe + frame % 60);
    }
    else if (zombie != null && frame % 30 == 0)
    {
        // From 40 s on, every half second the zombie gets a contact with the player collider
        // instead of bullets.
        zombie.gameObject.SendMessage("OnCollisionStay2D", new Collision2D { collider = scene.Player });
    }
    Engine.Frame(1 / 60f);
    scene.Ingredient.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
    if (frame % 60 == 0)
    {
        var balloons = scene.Zombies.GetComponentsInChildren<BaloonController>().Select(balloon => balloon.GetComponent<SpriteRenderer>().sprite.name);
        Console.WriteLine($"{frame / 60}s scene {SceneManager.GetActiveScene().buildIndex} | zombies {string.Join(" ", balloons)} | health {scene.HealthBar.fillAmount:P0}"
            + $" | inventory {string.Join(" ", scene.Counts.Select(count => count.text))} | crate {scene.CrateBar.fillAmount:P0}{(scene.Alert.activeSelf ? " | WAVE CLEAR" : "")}");
    }
    if (scene.Player == null)
    {
        scene = new GameScene();
    }
}

// The scene as Unity loads it: blank sprites, fields set by reflection, prefabs kept inactive.
public class GameScene
{
    public Collider2D Player;
    public Image HealthBar, CrateBar;
    public WeaponController Weapon;
    public ZombieManager Zombies;
    public Text[] Counts;
    public GameObject Alert, Crate;
    public CookManager Cook;
    public SimulatedIngredient Ingredient;
    public Scroll Background;

    public GameScene()
    {
        // In the stub this destroys and forgets every existing object, so a rebuilt scene starts
        // empty; the build index stays as it was.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        var prefabs = Add<Transform>("Prefabs");
        // Children of this inactive parent are not activeInHierarchy, so the stub never wakes or
        // updates them; they serve only as templates for Instantiate.
        prefabs.gameObject.SetActive(false);
        Background = Add<Scroll>("Background");
        Player = Add<Collider2D>("Player");
        Player.gameObject.tag = "Player";
        Set(Player.gameObject.AddComponent<PlayerManager>(), "_healthBar", HealthBar = Add<Image>("HealthBar"));
        Weapon = Add<WeaponController>("Weapon", Player.transform);
        Camera.main = Add<Camera>("Camera");
        Camera.main.gameObject.AddComponent<CameraManager>();
        Add<AlertManager>("Alerts", null, "_waveClearAlert", Alert = new GameObject("Wave clear"));

        var recipes = new[] { "Pizza", "Taco", "Soup" };
        var balloon = Add<SpriteRenderer>("Balloon", prefabs).gameObject;
        Set(balloon.AddComponent<BaloonController>(), "_recipeSprites", recipes.Select(Blank).ToArray());
        var floatingDamage = Add<TextMesh>("FloatingDamage", prefabs).gameObject;
        floatingDamage.AddComponent<FloatingDamage>();
        var zombieDie = Add<ZombieDie>("ZombieDie", prefabs, "_parts", new[] { Add<Rigidbody2D>("Part", prefabs).gameObject },
            "_minParts", 2, "_maxParts", 5, "_force", 3f, "_minTorque", -9f, "_maxTorque", 9f).gameObject;
        var zombie = Add<Zombie>("Zombie", prefabs, "_hitStunTime", .3f, "_floatingDamage", floatingDamage, "_zombieDie", zombieDie, "_baloon", balloon).gameObject;
        zombie.AddComponent<Rigidbody2D>();
        zombie.AddComponent<SpriteRenderer>();
        Zombies = Add<ZombieManager>("Zombies", null, "_spawnPositions", new[] { Add<Transform>("Spawn", null, "localPosition", new Vector3(8, 0)) },
            "_zombiePrefab", new[] { zombie, GameObject.Instantiate(zombie, prefabs) }, "_cooldown", 1f, "_waves", new[] { 2, 3 });

        // Enum.GetNames lists names in value order, so Counts follows the order that
        // InventoryManager indexes with (int)type.
        var names = Enum.GetNames<IngredientType>();
        var inventory = Add<Transform>("Inventory");
        Counts = names.Select(name => Add<Text>(name, inventory, "text", "0")).ToArray();
        Set(inventory.gameObject.AddComponent<InventoryManager>(), "_countTexts", Counts);
        Crate = Add<Collider2D>("SupplyCrate").gameObject;
        Set(Crate.AddComponent<SupplyCrate>(), "_ingredientType", Tomato, "_spriteRenderer", Crate.AddComponent<SpriteRenderer>(),
            "_ingredientSprites", names.Select(Blank).ToArray(), "_loadingBar", CrateBar = Add<Image>("LoadingBar", Crate.transform));

        // Recipe i is named recipes[i]: Pizza needs Dough, Tomato, Cheese in that order, Taco
        // needs Meat then Salsa, and Soup a single Tomato; each bullet is a bare object under
        // Prefabs.
        Cook = Add<CookManager>("Cooking", null, "_recipes", new[] { new[] { Dough, Tomato, Cheese }, new[] { Meat, Salsa }, new[] { Tomato } }
            .Select((ingredients, i) => new Recipe { Name = recipes[i], BulletPrefab = Add<Transform>(recipes[i], prefabs).gameObject, Ingredients = ingredients.ToList() }).ToArray());
        Ingredient = Add<SimulatedIngredient>("Tomato", Cook.transform, "_type", Tomato);
        Ingredient.gameObject.AddComponent<Collider2D>().enabled = false;
        Ingredient.gameObject.AddComponent<Rigidbody2D>();
    }

    private static Sprite Blank(string name) => new() { name = name };

    /// <summary>
    /// Add returns the existing component when T is Transform, since every GameObject gets one on
    /// construction; otherwise it adds a new T.
    /// </summary>
    private static T Add<T>(string name, Transform parent = null, params object[] fields) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return Set(gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>(), fields);
    }

    /// <summary>
    /// fields alternates name and value, and each name must be a field declared on typeof(T),
    /// public or not; otherwise GetField gives null and the call throws.
    /// </summary>
    private static T Set<T>(T target, params object[] fields)
    {
        for (var i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
        }
        return target;
    }
}
