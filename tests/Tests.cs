/*
 * Runs the example scenes the way the console program does, one key line per frame, and checks the
 * positions, scales, velocities and sound lines that result. Run builds a scene with Example.Scene
 * and plays each string through Example.Frame. At and Saucer then read the objects back. Input is
 * static, but Example.Scene clears it first, so a key in a test's first frame counts as newly
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share Input and the console.
public class Tests
{
    private static Vector3 At(List<GameObject> scene, string name) =>
        scene.First(gameObject => gameObject.name == name).transform.position;

    /// <summary>
    /// In the ufo scene the UFO is the only object added, so index 0 holds it and its Rigidbody.
    /// </summary>
    private static Rigidbody Saucer(List<GameObject> scene) => scene[0].GetComponent<Rigidbody>();

    private static List<GameObject> Run(string scene, params string[] frames)
    {
        var built = Example.Scene(scene);
        foreach (var line in frames)
        {
            Example.Frame(built, line);
        }
        return built;
    }

    [Fact]
    public void KeysMoveTheHitboxOneCellEachAndThePlayerFollows()
    {
        var scene = Example.Scene("grid");
        // Each tuple is a key pressed alone for one frame and the Hitbox position expected
        // afterwards, counted from the previous step, e.g. W from (0,0,0) gives (0,0,1), then A
        // gives (-1,0,1).
        var steps = new[] { ("W", 0, 0, 1), ("A", -1, 0, 1), ("S", -1, 0, 0), ("D", 0, 0, 0), ("Space", 0, 1, 0) };
        foreach (var (key, x, y, z) in steps)
        {
            Example.Frame(scene, key);
            Assert.Equal(new Vector3(x, y, z), At(scene, "Hitbox"));
        }
        // The Player is checked one empty frame after the last move and is expected at the
        // Hitbox's final cell (0,1,0).
        Example.Frame(scene, "");
        Assert.Equal(Vector3.up, At(scene, "Player"));
    }

    [Fact]
    public void TheCameraKeeps15AboveAnd10BehindTheHitbox()
    {
        Assert.Equal(new Vector3(0, 15, -9), At(Run("grid", "W"), "Camera"));
    }

    [Fact]
    public void ASlimeGrowsThePlayerOnce()
    {
        // S puts the Hitbox on (0,0,-1), where the first Slime sits; the two empty frames after it
        // must not grow the Player again.
        var scene = Run("grid", "S", "", "");
        Assert.Equal(new Vector3(1.25f, 1.25f, 1.25f), scene[0].transform.localScale);
    }

    [Fact]
    public void ATntSendsThePlayerBackToItsSpawn()
    {
        // D puts the Hitbox on (1,0,0), the first TNT's cell, and the TNT that First finds there
        // is expected at y = -5.
        var scene = Run("grid", "D", "", "");
        Assert.Equal(new Vector3(0, 0, 0), At(scene, "Player"));
        Assert.Equal(new Vector3(0.75f, 0.75f, 0.75f), scene[0].transform.localScale);
        Assert.Equal(new Vector3(0, 15, -10), At(scene, "Camera"));
        Assert.Equal(new Vector3(1, -5, 0), At(scene, "TNT"));
    }

    [Fact]
    public void TheSaucerPlaysItsSoundOnceAtStart()
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        Run("ufo", "", "W");
        Console.SetOut(console);
        // Lines split on '\n' may keep a trailing '\r', which StartsWith ignores.
        Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("play FlyUFO"));
    }

    [Fact]
    public void HeldThrustKeysPushTheSaucerAlongItsAxes()
    {
        var axes = new[] { ("W", Vector3.forward), ("S", Vector3.back), ("D", Vector3.right), ("A", Vector3.left), ("E", Vector3.up), ("Q", -Vector3.up) };
        // Each axis gets a fresh scene, so all cases share this baseline of two gravity steps: y =
        // 2 × -9.81 × 0.02 = -0.3924.
        var falling = Saucer(Run("ufo", "", "")).velocity;
        foreach (var (key, axis) in axes)
        {
            // Energy 5 for 0.02 s in each of two frames.
            Assert.Equal(falling + axis * 0.2f, Saucer(Run("ufo", key, key)).velocity);
        }
    }

    [Fact]
    public void LeftShiftBrakesTheSaucer()
    {
        var scene = Run("ufo", "W");
        var before = Saucer(scene).velocity;
        Example.Frame(scene, "LeftShift");
        // The brake scales the velocity left after the W frame, and then Step adds one gravity
        // step, since FixedUpdate runs before Step in Example.Frame.
        Assert.Equal(before * 0.95f + new Vector3(0, -9.81f * 0.02f, 0), Saucer(scene).velocity);
    }

    [Fact]
    public void RPutsTheSaucerBackOnItsStart()
    {
        var scene = Run("ufo", "W", "W", "W", "R");
        // The physics step after Update moves it on by one step's velocity.
        Assert.Equal(new Vector3(0, 10, 0) + Saucer(scene).velocity * 0.02f, scene[0].transform.position);
    }
}
