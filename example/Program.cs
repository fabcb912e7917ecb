// The start, doing the engine's part: builds the scenes, loads "1" and runs a frame for each key.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Each character of the first argument is one frame. With no argument the loop never runs, so
    /// only the loading frame in Start happens. For example, "dd" prints two lines unless a frame
    /// quits first.
    /// </summary>
    public static void Main(string[] args)
    {
        Start();
        int frame = 0;
        foreach (var key in args.Length > 0 ? args[0] : "")
        {
            Step(key);
            if (Application.hasQuit) break;
            // The player is looked up every frame because it is not kept. A scene load destroys
            // it, and the new scene's builder makes another one.
            var player = GameObject.FindGameObjectWithTag("Player");
            Console.WriteLine($"{++frame}: scene {SceneManager.loaded} position {player.transform.position} scale {player.transform.localScale}"
                + $" flipX {player.GetComponent<SpriteRenderer>().flipX} {string.Join(" ", player.GetComponent<Animator>().values)}");
        }
    }

    public static void Start()
    {
        Time.deltaTime = 0.1f;
        SceneManager.builders["1"] = () =>
        {
            Persistent();
            Add("2", 0, 2).AddComponent<colliderposition>().currentScene = "1";
            Add("wall", -2, 2).AddComponent<Collider2D>();
            var door = Add("door", 3, 2);
            door.AddComponent<Collider2D>().isTrigger = true;
            var trans = door.AddComponent<SceneTrans>();
            trans.sceneToLoad = "2";
            var spawn = Add("spawn", 0, 5);
            // Keeping the spawn object lets spawnPoint still refer to a live object after scene 2
            // loads. If it were destroyed, it would compare equal to null.
            GameObject.DontDestroyOnLoad(spawn);
            trans.spawnPoint = spawn.transform;
        };
        SceneManager.builders["2"] = () =>
        {
            Persistent();
            var exit = Add("exit", 0, 7);
            exit.AddComponent<Collider2D>().isTrigger = true;
            exit.AddComponent<GameQuit>();
        };
        // LoadSceneAsync only records the scene. The frame after it destroys every object that is
        // not kept and runs the builder above, so scene 1 exists once Start returns.
        SceneManager.LoadSceneAsync("1");
        Engine.Frame();
    }

    public static void Step(char key)
    {
        // Only w, a, s and d move the player. Any other character, such as '.', gives a frame with
        // both axes at 0.
        Input.axes["Horizontal"] = key == 'd' ? 1 : key == 'a' ? -1 : 0;
        Input.axes["Vertical"] = key == 'w' ? 1 : key == 's' ? -1 : 0;
        Engine.Frame();
    }

    static GameObject Add(string name, float x, float y)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static void Persistent()
    {
        var player = Add("Player", 0, 0);
        player.tag = "Player";
        player.AddComponent<Collider2D>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.animator = player.AddComponent<Animator>();
        movement.spriteRenderer = player.AddComponent<SpriteRenderer>();
        movement.playerCollision = player.AddComponent<PlayerCollision>();
        Add("keeper", 0, 0).AddComponent<DontDestroy>();
    }
}
