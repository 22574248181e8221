// Does the engine's part for the scripts in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Example
{
    public static void Main(string[] args)
    {
        // Any name but "ufo" builds the grid scene, and no argument means "grid".
        var scene = Scene(args.Length > 0 ? args[0] : "grid");
        string line;
        // Each stdin line is one frame, and the loop ends at end of input.
        while ((line = Console.ReadLine()) != null)
        {
            Frame(scene, line);
        }
    }

    public static List<GameObject> Scene(string name)
    {
        // Calling this with no keys empties both held sets after two calls, so a key in the first
        // frame counts as newly pressed even if it was held in an earlier scene.
        Input.SetKeys();
        var scene = new List<GameObject>();
        // The order of the list is the order of Start, Update and output, so the Player is at
        // index 0 in the grid scene.
        GameObject Add(string objectName, float x, float y, float z)
        {
            var added = new GameObject(objectName);
            added.transform.position = new Vector3(x, y, z);
            scene.Add(added);
            return added;
        }

        if (name == "ufo")
        {
            var ufo = Add("UFO", 0, 10, 0);
            ufo.AddComponent<Rigidbody>();
            ufo.AddComponent<AudioSource>();
            ufo.AddComponent<UFOFall>().FlyUFO = new AudioClip { name = "FlyUFO" };
        }
        else
        {
            var player = Add("Player", 0, 0, 0);
            player.AddComponent<AudioSource>();
            var movement = player.AddComponent<BasicMovement>();
            movement.Player = player;
            movement.Hitbox = Add("Hitbox", 0, 0, 0);
            movement.Cam = Add("Camera", 0, 15, -10);
            movement.TNTs = new[] { Add("TNT", 1, 0, 0), Add("TNT", 1, 0, 1) };
            movement.Slimes = new[] { Add("Slime", 0, 0, -1), Add("Slime", -1, 0, -1) };
            movement.TNTBoom = new AudioClip { name = "TNTBoom" };
            movement.SlimeHop = new AudioClip { name = "SlimeHop" };
            movement.SlimeMove = new AudioClip { name = "SlimeMove" };
        }

        // Start is sent only after every object and field is wired, so each Start sees the
        // references set above.
        foreach (var gameObject in scene)
        {
            gameObject.SendMessage("Start");
        }
        return scene;
    }

    public static void Frame(List<GameObject> scene, string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Words are matched case-insensitively to KeyCode names, and unknown words are dropped,
        // e.g. "w space x" holds W and Space, and an empty line holds nothing.
        Input.SetKeys(Enum.GetValues<KeyCode>().Where(key => words.Contains(key.ToString(), StringComparer.OrdinalIgnoreCase)).ToArray());
        // Every object gets Update before any object gets FixedUpdate.
        foreach (var gameObject in scene)
        {
            gameObject.SendMessage("Update");
        }
        foreach (var gameObject in scene)
        {
            // The body is read before FixedUpdate, then Step adds gravity and moves the object
            // after that object's FixedUpdate.
            var body = gameObject.GetComponent<Rigidbody>();
            gameObject.SendMessage("FixedUpdate");
            body?.Step();
            Console.WriteLine($"{gameObject.name} {gameObject.transform.position} scale {gameObject.transform.localScale}"
                + (body == null ? "" : $" velocity {body.velocity}"));
        }
    }
}
