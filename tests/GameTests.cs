/*
 * Drives Program's scenes through Program.Step, one frame per key, and checks movement, the wall,
 * the door and the exit zone with xUnit. GameObject.all is static, so the constructor marks every
 * object destroyed before Program.Start. Start's loading frame then clears those objects and
 * builds scene 1 afresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    GameObject player;

    public GameTests()
    {
        // Kept objects go too, since a load only sets the dead flag and never clears it.
        GameObject.all.ForEach(UnityEngine.Object.Destroy);
        Program.Start();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// Destroyed objects stay in the list until the next load, so the null comparison skips them,
    /// as with the wall below.
    /// </summary>
    static GameObject Find(string name) => GameObject.all.Find(o => o != null && o.name == name);

    static void Walk(string keys) { foreach (var key in keys) Program.Step(key); }

    [Fact]
    public void WalkingMovesFacesAnimatesAndScales()
    {
        var values = player.GetComponent<Animator>().values;
        Walk("dw");
        Assert.Equal(new Vector3(0.5f, 2.5f, 0), player.transform.position);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(true, values["MoveUp"]);
        Assert.Equal(0.875f, player.transform.localScale.x);
        Walk("as");
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(1f, values["Speed"]);
        Assert.Equal(true, values["MoveDown"]);
        Assert.Equal(false, values["MoveUp"]);
    }

    [Fact]
    public void SpawnMarkerPlacesPlayerOnlyWhenNamedAfterLastScene()
    {
        Walk(".");
        Assert.Equal(new Vector3(0, 2, 0), player.transform.position);
        Assert.Equal("1", player.GetComponent<PlayerMovement>().lastScene);
        // The load runs at the end of the 'w' frame. The player held here is therefore the old
        // scene's one, and the '.' frame runs on the rebuilt scene.
        SceneManager.LoadSceneAsync("1");
        Walk("w.");
        Assert.Equal(2.5f, player.transform.position.y);
        Assert.Equal("1", player.GetComponent<PlayerMovement>().lastScene);
    }

    [Fact]
    public void WallStopsThePlayer()
    {
        var collision = player.GetComponent<PlayerCollision>();
        Assert.False(collision.IsColliding());
        Walk("aaaa");
        Assert.Equal(-1.5f, player.transform.position.x);
        Assert.True(collision.IsColliding());
        // A destroyed object's colliders drop out of Physics2D.Live, so the next step left is not
        // blocked.
        UnityEngine.Object.Destroy(Find("wall"));
        Walk("a");
        Assert.Equal(-2f, player.transform.position.x);
    }

    [Fact]
    public void DoorLoadsSceneTwoOnlyForThePlayerAndKeepsItAtSpawnPoint()
    {
        var keeper = Find("keeper");
        var door = Find("door").GetComponent<SceneTrans>();
        door.OnTriggerEnter2D(new GameObject("box").AddComponent<Collider2D>());
        var trigger = new GameObject("trigger") { tag = "Player" }.AddComponent<Collider2D>();
        trigger.isTrigger = true;
        door.OnTriggerEnter2D(trigger);
        // The scene is still 1 after this frame, so neither direct call above started a load.
        Walk(".");
        Assert.Equal("1", SceneManager.loaded);
        Walk("ddddd.");
        Assert.Equal("2", SceneManager.loaded);
        Assert.Equal(new Vector3(0, 5, 0), player.transform.position);
        Assert.Null(Find("door"));
        Assert.Same(keeper, Find("keeper"));
        Assert.Single(GameObject.all, o => o.name == "Player" && o != null);
    }

    [Fact]
    public void ExitZoneQuits()
    {
        // Application.hasQuit is static and the constructor does not reset it.
        Walk("ddddd.www");
        Assert.True(Application.hasQuit);
    }
}
