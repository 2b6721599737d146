// The example: does Unity's part for the scripts in src/. `dotnet run --project example -- SCENE` lays out the scene,
// runs one frame for each line of standard input (keys held, AXIS=VALUE, A>B collisions, A.METHOD clicks) and prints
// each object after it: time, name, position, then velocity and sprite where it has them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // The only argument is the scene name.
        Load(args[0]);
        // Each line of standard input runs one frame, empty lines included, until input ends.
        for (string line; (line = Console.ReadLine()) != null;) Frame(line);
    }

    /// <summary>
    /// The GameObject constructor puts a Transform first, so position can be set at once.
    /// </summary>
    static GameObject Make(string name, float x, float y, params Component[] components)
    {
        var made = new GameObject(name, components);
        made.transform.position = new Vector2(x, y);
        return made;
    }

    static Collider2D Box(float width, float height) => new Collider2D { bounds = new Bounds { size = new Vector2(width, height) } };

    public static void Load(string scene)
    {
        var manager = Make("manager", 0, 0, new GameManager());
        // A scene name not listed here makes the switch expression throw; MainMenu alone leaves
        // out the manager.
        Engine.Load(scene switch
        {
            "MainMenu" => new[] { Make("cursor", 0, 0, new ButtonNavigation()) },
            "Credits" => new[] { manager, Make("link", 0, 0, new LinkManager { Url = "https://example.org/credits" }) },
            "Arkanoid" => new[] { manager, Make("racket", 0, -4, new ArkanoidRacket(), new Rigidbody2D(), Box(2, 0.5f)),
                Make("ball", 0, -3, new MovimentoPalle(), new Rigidbody2D()) },
            "Pong" => new[] { manager, Make("racket", -8, 0, new PongRacket(), new Rigidbody2D(), Box(0.5f, 2)),
                Make("ball", 0, 0, new MovimentoPong(), new Rigidbody2D()) },
            "Aliens" => new[] { manager, Make("border_left", -8, 0), Make("border_right", 8, 0),
                Make("line", 0, 3, new MovimentoLinea(), new Rigidbody2D()), Enemy(), Player() },
            "Food" => new[] { manager, Make("spawner", 0, 0, new SpawnFood { foodPrefab = new GameObject("food"),
                minimaX = -5, massimaX = 5, minimaY = -5, massimaY = 5 }) },
        });
    }

    static GameObject Enemy()
    {
        Sprite alien = new Sprite { name = "alien" }, alien2 = new Sprite { name = "alien2" }, explosion = new Sprite { name = "explosion" };
        // The renderer starts on the same Sprite as startingImage, so the printed sprite name
        // follows the shown image.
        return Make("enemy", 0, 2, new EnemyController { startingImage = alien, altImage = alien2, explodedShipImage = explosion },
            new Rigidbody2D(), new SpriteRenderer { sprite = alien });
    }

    static GameObject Player()
    {
        // The prefab stays out of the scene list, so only its copies made by Instantiate are
        // stepped and printed.
        var bullet = new GameObject("bullet", new Rigidbody()) { tag = "Palla" };
        var player = Make("player", 0, -4, new BulletHandler { bulletPrefab = bullet.GetComponent<Rigidbody>() });
        player.GetComponent<BulletHandler>().playerPosition = player.transform;
        return player;
    }

    public static void Frame(string line)
    {
        // Keys and axes last one frame; Engine.Frame copies held into last, so a key on two lines
        // in a row counts as pressed down only on the first.
        Input.held = new HashSet<string>();
        Input.axes = new Dictionary<string, float>();
        // Words are tried as AXIS=VALUE, then A>B, then A.METHOD, else as a held key. Collisions
        // and clicks are sent before Engine.Frame, so that frame already sees them: ball>racket
        // calls the ball's OnCollisionEnter2D with the racket as the other object.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            if (word.Split('=') is [var axis, var value]) Input.axes[axis] = float.Parse(value);
            else if (word.Split('>') is [var a, var b]) Find(a).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Find(b) });
            else if (word.Split('.') is [var target, var method]) Find(target).SendMessage(method);
            else Input.held.Add(word);
        Engine.Frame();
        // Velocity prints only for an object with a Rigidbody2D, the sprite name only for one with
        // a SpriteRenderer.
        foreach (var o in Engine.objects)
            Console.WriteLine($"{Engine.now} {o.name} {o.transform.position}" +
                (o.GetComponent<Rigidbody2D>() is Rigidbody2D body ? $" {body.velocity}" : "") +
                (o.GetComponent<SpriteRenderer>() is SpriteRenderer renderer ? $" {renderer.sprite.name}" : ""));
    }

    /// <summary>
    /// Gives the first object with exactly this name, or null, which makes the SendMessage calls
    /// above throw.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
}
