using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The tests share the stand-in's static state (Dungeon.Instance, the objects made so far)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test sets up the scene as the example does, starts Dungeon as the engine does and checks what it made
public class DungeonTests {

    // A seed whose dungeon has hallways going each way and a room of each kind
    private const int Seed = 857;

    /// <summary>
    /// Holds the GameObjects that existed before the last Start, including the prefabs and all
    /// earlier tests' clones.
    /// </summary>
    private HashSet<GameObject> madeBefore;

    private Dungeon Started(int seed, int? mapWidth = null, int? maxHalls = null) {
        Dungeon dungeon = Program.MakeScene(seed, mapWidth, maxHalls);
        // The snapshot is taken after MakeScene but before Start, so only what Start creates is
        // new.
        madeBefore = new HashSet<GameObject>(Object.FindObjectsOfType<GameObject>());
        dungeon.gameObject.SendMessage("Start");
        return dungeon;
    }

    // What this test's Dungeon spawned from the prefab
    private GameObject[] Spawned(GameObject prefab) {
        // Prefab names repeat across tests, so Program.Spawned alone would also return clones from
        // earlier dungeons.
        return Program.Spawned(prefab).Where(o => !madeBefore.Contains(o)).ToArray();
    }

    private static bool IsFloor(Dungeon dungeon, int x, int y) {
        return dungeon.tiles[x, y].tag == "Floor";
    }

    private static bool IsFloor(Dungeon dungeon, Vector3 position) {
        // The float casts truncate to the cell index, and test positions are whole numbers.
        return IsFloor(dungeon, (int)position.x, (int)position.y);
    }

    private static int[] FloorRows(Dungeon dungeon, int x) {
        // Returns ascending y values, so a hallway shows up as a run of consecutive numbers.
        return Enumerable.Range(0, dungeon.mapWidth).Where(y => IsFloor(dungeon, x, y)).ToArray();
    }

    [Fact]
    public void FirstHallwayRisesFromTheMiddleAndEachFloorTileSitsInItsCell() {
        // With maxHalls 0, only the first hallway is on the map, so the middle column can be
        // checked alone.
        Dungeon lone = Started(Seed, maxHalls: 0);
        int middle = lone.mapWidth / 2;
        int[] rows = FloorRows(lone, middle);
        Assert.InRange(rows.Length, 15, 39);
        // The rows must form one unbroken run starting at row 10, so a length of 20 means rows 10
        // through 29.
        Assert.Equal(Enumerable.Range(10, rows.Length), rows);
        // The two neighbouring columns match exactly, which makes the hallway three tiles wide.
        Assert.Equal(rows, FloorRows(lone, middle - 1));
        Assert.Equal(rows, FloorRows(lone, middle + 1));
        // beside the hallway, only the entry tile of a room
        Assert.InRange(FloorRows(lone, middle - 2).Length, 0, 1);
        Assert.InRange(FloorRows(lone, middle + 2).Length, 0, 1);

        Dungeon dungeon = Started(Seed);
        Sprite[] ground = { dungeon.groundoneSprite, dungeon.groundtwoSprite, dungeon.groundthreeSprite, dungeon.groundfourSprite };
        for (int x = 0; x < dungeon.mapWidth; x++) {
            for (int y = 0; y < dungeon.mapWidth; y++) {
                GameObject tile = dungeon.tiles[x, y];
                if (tile.tag == "Floor") {
                    Assert.Same(dungeon.baseObj.transform, tile.transform.parent);
                    Assert.Equal(new Vector3(x, y, 0), tile.transform.position);
                    Assert.Contains(tile.GetComponent<SpriteRenderer>().sprite, ground);
                }
            }
        }
    }

    [Fact]
    public void SlimesPatrolHallwaysAndRoomsHoldChestsAndSkeletonsOnFloor() {
        Dungeon dungeon = Started(Seed);
        GameObject[] slimes = Spawned(dungeon.Slime);
        // The lower bound of 2 assumes the seed's dungeon has at least one hallway beyond the
        // first.
        Assert.InRange(slimes.Length, 2, dungeon.maxHalls + 1);
        foreach (GameObject slime in slimes) {
            SlimeController controller = slime.GetComponent<SlimeController>();
            // Each slime starts on its first patrol point.
            Assert.Equal(controller.pointOne.position, slime.transform.position);
            Assert.True(IsFloor(dungeon, controller.pointOne.position));
            Assert.True(IsFloor(dungeon, controller.pointTwo.position));
        }
        GameObject[] chests = Spawned(dungeon.lootChest);
        Assert.NotEmpty(chests);
        foreach (GameObject chest in chests) {
            Assert.True(IsFloor(dungeon, chest.transform.position));
            Assert.Same(dungeon.dialogWindow, chest.GetComponent<LootChest>().dialogBox);
            Assert.Same(dungeon.dialogWinText, chest.GetComponent<LootChest>().dialogText);
        }
        GameObject[] skeletons = Spawned(dungeon.Skeleton);
        Assert.NotEmpty(skeletons);
        Assert.All(skeletons, skeleton => Assert.True(IsFloor(dungeon, skeleton.transform.position)));

        Dungeon lone = Started(Seed, maxHalls: 0);
        // With no extra hallways there is exactly one slime.
        Assert.Single(Spawned(lone.Slime));
    }

    [Fact]
    public void WallsWithCollidersCloseInTheFloor() {
        Dungeon dungeon = Started(Seed);
        // Every cell must hold a tile, including cells that are only empty space.
        Assert.DoesNotContain(null, dungeon.tiles.Cast<GameObject>());
        for (int x = 0; x < dungeon.mapWidth; x++) {
            for (int y = 0; y < dungeon.mapWidth; y++) {
                GameObject tile = dungeon.tiles[x, y];
                // This checks the four neighbours; the bounds tests stop edge cells from indexing
                // outside the array.
                bool besideFloor = (x > 0 && IsFloor(dungeon, x - 1, y)) || (x < dungeon.mapWidth - 1 && IsFloor(dungeon, x + 1, y))
                    || (y > 0 && IsFloor(dungeon, x, y - 1)) || (y < dungeon.mapWidth - 1 && IsFloor(dungeon, x, y + 1));
                // Any non-floor cell touching floor must be a static wall with a collider.
                if (tile.tag != "Floor" && besideFloor) {
                    Assert.Equal("Wall", tile.tag);
                    Assert.Same(dungeon.colliderObj.transform, tile.transform.parent);
                    Assert.Equal(RigidbodyType2D.Static, tile.GetComponent<Rigidbody2D>().bodyType);
                    Assert.NotNull(tile.GetComponent<BoxCollider2D>());
                }
            }
        }
    }

    [Fact]
    public void TooSmallMapGetsNoFloorAndASecondDungeonIsReported() {
        Dungeon small = Started(Seed, mapWidth: 20);
        Assert.DoesNotContain(small.tiles.Cast<GameObject>(), tile => tile.tag == "Floor");

        // Debug.LogError writes to Console.Error, so that stream is swapped for a StringWriter to
        // capture the message.
        TextWriter console = Console.Error;
        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        try {
            Started(Seed, mapWidth: 20);
        } finally {
            // Restoring the stream in finally keeps a failure from leaving later output
            // redirected.
            Console.SetError(console);
        }
        Assert.Contains("There should never be two world controllers.", errors.ToString());
    }
}
