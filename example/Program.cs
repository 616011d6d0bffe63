// Plays the Unity engine's part for the Dungeon scene: makes what the scene would hold, fills Dungeon's
// inspector fields, starts it as the engine does and prints the dungeon that it made.
//   dotnet run --project example -- [seed] [mapWidth] [maxHalls]
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {

    public static void Main(string[] args) {
        // A missing argument gives null, which keeps Dungeon's own default; an argument that is
        // not an integer makes int.Parse throw.
        int?[] given = Enumerable.Range(0, 3).Select(i => i < args.Length ? int.Parse(args[i]) : (int?)null).ToArray();
        Dungeon dungeon = MakeScene(given[0], given[1], given[2]);
        // Sent only after MakeScene has filled every field, so Start runs against a complete scene
        // as it would in the engine.
        dungeon.gameObject.SendMessage("Start");
        Print(dungeon);
    }

    // The scene: a GameObject with the Dungeon component, its inspector fields filled in
    public static Dungeon MakeScene(int? seed, int? mapWidth, int? maxHalls) {
        Dungeon dungeon = new GameObject { name = "Dungeon" }.AddComponent<Dungeon>();
        dungeon.baseObj = new GameObject { name = "Floor" };
        dungeon.colliderObj = new GameObject { name = "Walls" };
        dungeon.Skeleton = new GameObject { name = "Skeleton" };
        dungeon.Slime = new GameObject { name = "Slime" };
        dungeon.Slime.AddComponent<SlimeController>();
        dungeon.lootChest = new GameObject { name = "LootChest" };
        dungeon.lootChest.AddComponent<LootChest>();
        dungeon.dialogWindow = new GameObject { name = "DialogWindow" };
        dungeon.dialogWinText = dungeon.dialogWindow.AddComponent<Text>();
        // Each public Sprite field gets its own placeholder, named after the field, so sprites can
        // be told apart by reference, as Print does with emptySprite.
        foreach (FieldInfo field in typeof(Dungeon).GetFields().Where(f => f.FieldType == typeof(Sprite))) {
            field.SetValue(dungeon, new Sprite { name = field.Name });
        }
        // With no seed, rng keeps whatever Dungeon sets up itself.
        if (seed.HasValue) {
            dungeon.rng = new System.Random(seed.Value);
        }
        dungeon.mapWidth = mapWidth ?? dungeon.mapWidth;
        dungeon.maxHalls = maxHalls ?? dungeon.maxHalls;
        return dungeon;
    }

    // What Dungeon spawned from a prefab: the clones that Instantiate named after it
    public static GameObject[] Spawned(GameObject prefab) {
        // Matching is by name only, so clones left by earlier dungeons in the same process are
        // found too; the tests filter those out.
        return Object.FindObjectsOfType<GameObject>().Where(o => o.name == prefab.name + "(Clone)").ToArray();
    }

    // One character a cell, top row first: floor '.', wall with a collider '#', wall with none '+', empty ' ',
    // and each slime 'S', skeleton 'K' and chest 'C' over its cell; then the counts
    private static void Print(Dungeon dungeon) {
        char[,] map = new char[dungeon.mapWidth, dungeon.mapWidth];
        int floors = 0, walls = 0;
        for (int x = 0; x < dungeon.mapWidth; x++) {
            for (int y = 0; y < dungeon.mapWidth; y++) {
                GameObject tile = dungeon.tiles[x, y];
                if (tile.tag == "Floor") {
                    map[x, y] = '.';
                    floors++;
                } else if (tile.GetComponent<SpriteRenderer>().sprite == dungeon.emptySprite) {
                    map[x, y] = ' ';
                } else {
                    map[x, y] = tile.GetComponent<BoxCollider2D>() != null ? '#' : '+';
                    walls++;
                }
            }
        }
        GameObject[] slimes = Spawned(dungeon.Slime), skeletons = Spawned(dungeon.Skeleton), chests = Spawned(dungeon.lootChest);
        void Mark(GameObject[] spawned, char mark) {
            foreach (GameObject thing in spawned) {
                // Positions are truncated to cells, and a later mark overwrites an earlier one, so
                // a chest sharing a cell with a slime shows as 'C'.
                map[(int)thing.transform.position.x, (int)thing.transform.position.y] = mark;
            }
        }
        Mark(slimes, 'S');
        Mark(skeletons, 'K');
        Mark(chests, 'C');
        // y counts down so the top row prints first, with row 0 last.
        for (int y = dungeon.mapWidth - 1; y >= 0; y--) {
            Console.WriteLine(new string(Enumerable.Range(0, dungeon.mapWidth).Select(x => map[x, y]).ToArray()));
        }
        Console.WriteLine("floor " + floors + ", walls " + walls + ", slimes " + slimes.Length + ", skeletons " + skeletons.Length + ", chests " + chests.Length);
    }
}
