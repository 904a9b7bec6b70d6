/*
 * Drives the scene through the engine stubs with xUnit: each test steps frames of 0.1 s and checks
 * texts, colors, positions and counts of objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static IngredientType;

// The stand-in is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the inherited constructor builds a fresh scene; its
/// LoadScene first wipes the previous test's objects.
/// </summary>
public class GameTests : GameScene
{
    private Zombie Spawned => Zombies.GetComponentInChildren<Zombie>();

    private static void Run(int frames) => Enumerable.Range(0, frames).ToList().ForEach(frame => Engine.Frame(.1f));

    /// <summary>
    /// Only active objects count, so the templates under the inactive Prefabs object are left out.
    /// </summary>
    private static int Count(string name) => GameObject.all.Count(gameObject => gameObject.name == name && gameObject.activeInHierarchy);

    [Fact]
    public void CrateSupply()
    {
        Run(31);
        Crate.SendMessage("OnTriggerEnter2D", Player);
        Crate.SendMessage("OnTriggerEnter2D", Player);
        Assert.Equal(("1", Color.green), (Counts[(int)Tomato].text, CrateBar.color));
    }

    [Fact]
    public void Cooking()
    {
        Input.mousePosition = new Vector3(500, 400);
        Input.ButtonsDown.Add("Fire1");
        Run(1);
        new[] { Cheese, Dough, Tomato, Cheese }.ToList().ForEach(type => Cook.ReleaseAt(Vector3.up, type));
        // Cheese alone starts no recipe and is dropped; Dough, Tomato and Cheese then match Pizza,
        // which spawns once at Vector3.up.
        Assert.Equal((new Vector3(1, 1), 1, 1), (Ingredient.transform.position, Count("Soup"), Count("Pizza")));
    }

    [Fact]
    public void ZombieChase()
    {
        Run(2);
        Assert.Equal((new Vector2(-3, 0), true), (Spawned.GetComponent<Rigidbody2D>().velocity, Spawned.GetComponent<SpriteRenderer>().flipX));
    }

    [Fact]
    public void ZombieHit()
    {
        Run(1);
        var zombie = Spawned;
        zombie.Hit(12, zombie.Recipe + 1);
        Assert.Equal("2", GameObject.all.Last().GetComponent<TextMesh>().text);
        zombie.Hit(100, zombie.Recipe);
        // The stub's == treats a destroyed object as null.
        Assert.True(zombie == null && Count("ZombieDie") == 1);
    }

    [Fact]
    public void ZombieAttack()
    {
        Run(1);
        var zombie = Spawned.gameObject;
        for (var i = 0; i < 18; i++)
        {
            zombie.SendMessage("OnCollisionStay2D", new Collision2D { collider = Player });
            // i % 2 * 11 runs no frames after even contacts and 11 frames, which is 1.1 s, after
            // odd ones.
            Run(i % 2 * 11);
        }
        // A fill of -0.08 means a health of -8 out of 100; Player is null because the reload
        // destroyed every object.
        Assert.Equal((-.08f, true), (HealthBar.fillAmount, Player == null));
    }

    [Fact]
    public void DeathBurst()
    {
        Run(1);
        Spawned.Death();
        Run(1);
        Assert.InRange(Count("Part"), 2, 4);
    }

    [Fact]
    public void Waves()
    {
        var scene = SceneManager.GetActiveScene().buildIndex;
        foreach (var wave in new[] { 2, 3 })
        {
            Run(40);
            Assert.Equal(wave, Zombies.GetComponentsInChildren<Zombie>().Length);
            System.Array.ForEach(Zombies.GetComponentsInChildren<Zombie>(), zombie => zombie.Death());
            Run(1);
            Assert.True(Alert.activeSelf);
        }
        Assert.Equal(scene + 1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WeaponChange()
    {
        Run(1);
        Spawned.SetRecipe(1);
        Zombies.OnWeaponChange(0);
        Assert.Equal(Color.grey, Spawned.GetComponentInChildren<BaloonController>().GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void WeaponRecoil()
    {
        Run(1);
        Weapon.WeaponRecoil(Vector3.up, .5f);
        Run(4);
        Assert.Equal(-.1f, Weapon.transform.localPosition.y);
        Run(1);
        Assert.Equal(0, Weapon.transform.localPosition.y);
    }

    [Fact]
    public void Scrolling()
    {
        Run(20);
        // Compared to three decimal places.
        Assert.Equal(2, Background.transform.position.x, 3);
    }
}
