/*
 * Generates a 2D tile dungeon once, when the scene starts. Start allocates a square grid of tile
 * references, then CreateMap starts one upward hallway that recursively branches sideways into
 * more three-wide hallways or into rooms, and CreateWalls then fills every cell still empty with a
 * wall or filler tile chosen from which neighbours are floor. Halls and rooms create sprite
 * GameObjects tagged "Floor" under baseObj and record them in tiles; CreateWalls creates "Wall"
 * objects under colliderObj. The shared rng, the tiles grid and the hallCount cap tie all the
 * recursive calls together. Each hall also gets a slime, and each room gets random skeletons and
 * one loot chest.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Generation runs only from Start; nothing here clears or rebuilds the map afterwards, so a second
/// build would need the tiles grid and hallCount reset first.
/// </summary>
public class Dungeon : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, not Awake, so other scripts that read it during their own Awake can still
    /// see null. A second Dungeon logs an error and then replaces the stored reference.
    /// </summary>
    public static Dungeon Instance { get; protected set; }

    /// <summary>
    /// Side length of the square grid. Every bounds check derives from it: halls stop at least two
    /// cells short of either edge, and rooms only accept cells in the range 1 to mapWidth-2.
    /// </summary>
    public int mapWidth = 100;
    /// <summary>
    /// baseObj parents every floor tile, and colliderObj parents every tile made by CreateWalls,
    /// including the empty filler tiles. Both are dereferenced for every tile, so both must be
    /// assigned before Start runs.
    /// </summary>
    public GameObject baseObj, colliderObj;
    /// <summary>
    /// Prefabs cloned during generation: Slime once per built hall (it must carry a
    /// SlimeController), Skeleton by chance on room cells, and lootChest once per room (it must
    /// carry a LootChest). dialogWindow and dialogWinText are scene objects handed to each chest.
    /// </summary>
    public GameObject Skeleton, Slime, lootChest, dialogWindow;
    public Text dialogWinText;

    /// <summary>
    /// The wall sprites are chosen in CreateWalls from the pattern of floor neighbours. The four
    /// ground sprites come from RandomDirt, and emptySprite marks cells with no floor anywhere
    /// around them.
    /// </summary>
    public Sprite walldownSprite, wallupSprite, wallleftSprite, wallrightSprite, walldownleftSprite, walldownrightSprite, wallupleftSprite, walluprightSprite,
        walltopthreeSprite, wallbottomthreeSprite, wallrightthreeSprite, wallleftthreeSprite, walltopbottomSprite, wallleftrightSprite, wallcornerSprite,
        groundoneSprite, groundtwoSprite, groundthreeSprite, groundfourSprite, emptySprite;

    /// <summary>
    /// Indexed [x, y], matching each tile's world position; null means the cell is still unclaimed.
    /// Halls overwrite entries freely and rooms refuse occupied cells. Once CreateWalls has
    /// finished, no entry is null.
    /// </summary>
    public GameObject[,] tiles;

    /// <summary>
    /// One generator drives every random choice. It is built without a seed, so each run gives a
    /// different layout; a fixed seed reproduces a layout only while the order of rng calls stays
    /// the same.
    /// </summary>
    public System.Random rng = new System.Random();
    /// <summary>
    /// hallCount counts halls started by branching and is never reset, so the cap covers the whole
    /// map. selector is scratch space shared by RandomDirt and the hall methods; each hall reads it
    /// before any nested call can overwrite it.
    /// </summary>
    private int hallCount, selector;
    /// <summary>
    /// The first hall from CreateMap is not counted, so at most maxHalls + 1 hall calls run. A
    /// branch hall that then fails its own bounds check still uses up its count.
    /// </summary>
    public int maxHalls = 4; //Max hall count is 4
    /// <summary>
    /// Cleared by each room method once it has placed a room.
    /// </summary>
    private bool hasRoom = true;

    // Use this for initialization
    void Start() {
        if (Instance != null) {
            Debug.LogError("There should never be two world controllers.");
        }
        Instance = this;

        // The grid must exist before CreateMap, because every hall and room writes into it.
        tiles = new GameObject[mapWidth, mapWidth];

        // Order matters: CreateWalls reads the finished floor layout, so every hall and room has
        // to be placed first.
        CreateMap();
        CreateWalls();
    }

    // Update is called once per frame
    void Update() {

    }

    private void CreateMap() {
        // Starts at the horizontal middle, 10 rows up; with mapWidth 100 that is (50, 10). The
        // whole map grows from this single call by recursion, and the call returns only when every
        // branch has finished.
        CreateHallYPos(mapWidth / 2, 10);

        Debug.Log("create map complete");
    }

    private Sprite RandomDirt() {
        // Next(1, 120) yields 1 to 119. So groundone gets 29 of the 119 values (1-29) and each
        // other sprite gets 30 (30-59, 60-89, 90-119). This also overwrites the shared selector
        // field.
        selector = rng.Next(1, 120);
        if (selector < 30) {
            return groundoneSprite;
        } else if (selector < 60) {
            return groundtwoSprite;
        } else if (selector < 90) {
            return groundthreeSprite;
        } else {
            return groundfourSprite;
        }
    }

    /// <summary>
    /// Builds a hallway three cells wide (columns x-1 to x+1) running up from row y, then branches
    /// left and/or right. If it does not fit, the call does nothing and that branch of the map
    /// ends. Only y is checked here, so x must stay within 1 to mapWidth-2 or the array writes
    /// throw.
    /// </summary>
    public void CreateHallYPos(int x, int y) { //Hallway going up
        Debug.Log("HallYPos start");
        // The upper bound is exclusive, so the length is 15 to 39 cells.
        int length = rng.Next(15, 40);

        // Example: y 10 and length 20 give rows 10 to 29; 30 <= 98 with mapWidth 100, so the hall
        // is built. Once this passes, the top row is at most mapWidth-3 and the i < mapWidth guard
        // below never stops the loop.
        if (y + length <= mapWidth - 2) {
            // Cells are written without checking tiles first. A hall crossing an earlier hall or
            // room replaces the array entry, while the older GameObject stays in the scene under
            // baseObj.
            for (int i = y; i < y + length && i < mapWidth; i++) { //generate hallway
                for (int j = x - 1; j <= x + 1; j++) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(j, i, 0);
                    // This name puts the row i first and the column j second.
                    newTile.name = "Tile_" + i + "_" + j;
                    // Passing true keeps the world position just assigned rather than
                    // reinterpreting it relative to baseObj.
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[j, i] = newTile;
                }
            }

            // One Slime per built hall. Both waypoints sit on the centre column at random rows
            // inside the hall, since Next(0, length) is 0 to length-1, and the two may coincide.
            GameObject slime = Instantiate(Slime);
            GameObject slimePointOne = new GameObject();
            slimePointOne.transform.position = new Vector3(x, y + rng.Next(0, length), 0);
            GameObject slimePointTwo = new GameObject();
            slimePointTwo.transform.position = new Vector3(x, y + rng.Next(0, length), 0);
            slime.transform.position = slimePointOne.transform.position;
            // The waypoint GameObjects are left unparented in the scene. The slime starts on the
            // first one and receives both transforms through its SlimeController.
            slime.GetComponent<SlimeController>().CreatePoints(slimePointOne.transform, slimePointTwo.transform);

            // selector is 1 to 11. Values 1-2 branch right into a hall and 3-4 right into a room;
            // 5-6 go left into a hall and 7-8 left into a room; 9-11 branch left (a hall on 9-10)
            // and then also right. Any hall choice falls back to a room on the same side once
            // hallCount reaches maxHalls.
            selector = rng.Next(1, 12);
            if (selector <= 4) { //more likely for forward hall
                if (selector <= 2 && hallCount < maxHalls) { //Less likely for another hall
                    // The count rises before recursing, so the nested hall and everything it
                    // spawns already see the new value.
                    hallCount++;
                    CreateHallXPos(x, y + rng.Next(0, length));
                } else {
                    // The room's entry row is a fresh random row of this hall. If CreateRoomXPos
                    // finds its area out of bounds or occupied, nothing is built on this side.
                    CreateRoomXPos(x, y + rng.Next(0, length));
                }
            } else if (selector <= 8) { //more likely for opposite hall
                if (selector <= 6 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallXNeg(x, y + rng.Next(0, length));
                } else {
                    CreateRoomXNeg(x, y + rng.Next(0, length));
                }
            } else { //std
                // Recursion is depth-first, so the whole left-hand subtree is generated before the
                // right-hand check below runs.
                if (selector <= 10 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallXNeg(x, y + rng.Next(0, length));
                } else {
                    CreateRoomXNeg(x, y + rng.Next(0, length));
                }
                // Next(1, 4) is 1 to 3, so <= 2 is a 2 in 3 chance of a hall. Because the left
                // subtree has already run, hallCount may by now be at the cap, forcing a room.
                if (rng.Next(1, 4) <= 2 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallXPos(x, y + rng.Next(0, length));
                } else {
                    CreateRoomXPos(x, y + rng.Next(0, length));
                }
            }
        }
    }

    /// <summary>
    /// Horizontal counterpart of CreateHallYPos: rows y-1 to y+1, running right from column x. It
    /// is built only if its last column, x+length-1, is at most mapWidth-3. Only x is checked, so y
    /// must lie within 1 to mapWidth-2.
    /// </summary>
    public void CreateHallXPos(int x, int y) { //Hallway going right
        Debug.Log("HallXPos start");
        int length = rng.Next(15, 40);

        // Example: x 50 and length 30 give columns 50 to 79; 80 <= 98, so the hall is built. A
        // start at x 70 with length 30 would fail, since 100 > 98.
        if (x + length <= mapWidth - 2) {
            for (int i = x; i < x + length && i < mapWidth; i++) { //generate hallway
                for (int j = y - 1; j <= y + 1; j++) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(i, j, 0);
                    // Here the name is column first, row second.
                    newTile.name = "Tile_" + i + "_" + j;
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[i, j] = newTile;
                }
            }

            GameObject slime = Instantiate(Slime);
            GameObject slimePointOne = new GameObject();
            // Waypoints lie on the centre row y, at random columns inside the hall.
            slimePointOne.transform.position = new Vector3(x + rng.Next(0, length), y, 0);
            GameObject slimePointTwo = new GameObject();
            slimePointTwo.transform.position = new Vector3(x + rng.Next(0, length), y, 0);
            slime.transform.position = slimePointOne.transform.position;
            slime.GetComponent<SlimeController>().CreatePoints(slimePointOne.transform, slimePointTwo.transform);

            // Same odds as CreateHallYPos, with up in place of right and down in place of left:
            // 1-2 up hall, 3-4 up room, 5-6 down hall, 7-8 down room, and 9-11 down, then up with
            // a 2 in 3 hall chance.
            selector = rng.Next(1, 12);
            if (selector <= 4) { //more likely for forward hall
                if (selector <= 2 && hallCount < maxHalls) { //Less likely for another hall
                    hallCount++;
                    CreateHallYPos(x + rng.Next(0, length), y);
                } else {
                    CreateRoomYPos(x + rng.Next(0, length), y);
                }
            } else if (selector <= 8) { //more likely for opposite hall
                if (selector <= 6 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallYNeg(x + rng.Next(0, length), y);
                } else {
                    CreateRoomYNeg(x + rng.Next(0, length), y);
                }
            } else { //std
                if (selector <= 10 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallYNeg(x + rng.Next(0, length), y);
                } else {
                    CreateRoomYNeg(x + rng.Next(0, length), y);
                }
                if (rng.Next(1, 4) <= 2 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallYPos(x + rng.Next(0, length), y);
                } else {
                    CreateRoomYPos(x + rng.Next(0, length), y);
                }
            }
        }
    }

    /// <summary>
    /// Downward counterpart of CreateHallYPos: rows run from y down to y-length+1 across columns
    /// x-1 to x+1. It is built only if y-length &gt;= 2, so the lowest row is at least 3 and the i
    /// &gt; 0 guard never ends the loop early.
    /// </summary>
    public void CreateHallYNeg(int x, int y) { //Hallway going down
        Debug.Log("HallYNeg start");
        int length = rng.Next(15, 40);

        if (y - length >= 2) {
            for (int i = y; i > y - length && i > 0; i--) { //generate hallway
                for (int j = x - 1; j <= x + 1; j++) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(j, i, 0);
                    newTile.name = "Tile_" + i + "_" + j;
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[j, i] = newTile;
                }
            }

            GameObject slime = Instantiate(Slime);
            GameObject slimePointOne = new GameObject();
            // Waypoint rows fall between y-length+1 and y, inside the hall.
            slimePointOne.transform.position = new Vector3(x, y - rng.Next(0, length), 0);
            GameObject slimePointTwo = new GameObject();
            slimePointTwo.transform.position = new Vector3(x, y - rng.Next(0, length), 0);
            slime.transform.position = slimePointOne.transform.position;
            slime.GetComponent<SlimeController>().CreatePoints(slimePointOne.transform, slimePointTwo.transform);

            // Same selector ranges as the upward hall: 1-4 go right, 5-8 go left, and 9-11 go left
            // and then right. Branch rows are taken at or below y.
            selector = rng.Next(1, 12);
            if (selector <= 4) { //more likely for forward hall
                if (selector <= 2 && hallCount < maxHalls) { //Less likely for another hall
                    hallCount++;
                    CreateHallXPos(x, y - rng.Next(0, length));
                } else {
                    CreateRoomXPos(x, y - rng.Next(0, length));
                }
            } else if (selector <= 8) { //more likely for opposite hall
                if (selector <= 6 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallXNeg(x, y - rng.Next(0, length));
                } else {
                    CreateRoomXNeg(x, y - rng.Next(0, length));
                }
            } else { //std
                if (selector <= 10 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallXNeg(x, y - rng.Next(0, length));
                } else {
                    CreateRoomXNeg(x, y - rng.Next(0, length));
                }
                if (rng.Next(1, 4) <= 2 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallXPos(x, y - rng.Next(0, length));
                } else {
                    CreateRoomXPos(x, y - rng.Next(0, length));
                }
            }
        }
    }

    /// <summary>
    /// Leftward counterpart of CreateHallXPos: columns run from x down to x-length+1 across rows
    /// y-1 to y+1. It is built only if x-length &gt;= 2, so the leftmost column is at least 3.
    /// </summary>
    public void CreateHallXNeg(int x, int y) { //Hallway going left
        Debug.Log("HallXNeg start");
        int length = rng.Next(15, 40);

        if (x - length >= 2) {
            for (int i = x; i > x - length && i > 0; i--) { //generate hallway
                for (int j = y - 1; j <= y + 1; j++) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(i, j, 0);
                    newTile.name = "Tile_" + i + "_" + j;
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[i, j] = newTile;
                }
            }

            GameObject slime = Instantiate(Slime);
            GameObject slimePointOne = new GameObject();
            // Waypoint columns fall between x-length+1 and x on the centre row.
            slimePointOne.transform.position = new Vector3(x - rng.Next(0, length), y, 0);
            GameObject slimePointTwo = new GameObject();
            slimePointTwo.transform.position = new Vector3(x - rng.Next(0, length), y, 0);
            slime.transform.position = slimePointOne.transform.position;
            slime.GetComponent<SlimeController>().CreatePoints(slimePointOne.transform, slimePointTwo.transform);

            // Same ranges as CreateHallXPos: 1-4 go up, 5-8 go down, and 9-11 go down and then up.
            // Branch columns are taken at or left of x.
            selector = rng.Next(1, 12);
            if (selector <= 4) { //more likely for forward hall
                if (selector <= 2 && hallCount < maxHalls) { //Less likely for another hall
                    hallCount++;
                    CreateHallYPos(x - rng.Next(0, length), y);
                } else {
                    CreateRoomYPos(x - rng.Next(0, length), y);
                }
            } else if (selector <= 8) { //more likely for opposite hall
                if (selector <= 6 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallYNeg(x - rng.Next(0, length), y);
                } else {
                    CreateRoomYNeg(x - rng.Next(0, length), y);
                }
            } else { //std
                if (selector <= 10 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallYNeg(x - rng.Next(0, length), y);
                } else {
                    CreateRoomYNeg(x - rng.Next(0, length), y);
                }
                if (rng.Next(1, 4) <= 2 && hallCount < maxHalls) {
                    hallCount++;
                    CreateHallYPos(x - rng.Next(0, length), y);
                } else {
                    CreateRoomYPos(x - rng.Next(0, length), y);
                }
            }
        }
    }

    /// <summary>
    /// Places a room right of a vertical hall whose centre column is x, joined by one entry cell at
    /// (x+2, y). Rooms never branch further. The room spans columns x+3 to x+roomSize+3 and rows
    /// y-roomSize/2+1 to y+roomSize/2. Example: roomSize 5 gives columns x+3 to x+8 and rows y-1 to
    /// y+2, 6 by 4 = 24 cells.
    /// </summary>
    private void CreateRoomXPos(int x, int y) { //Create room going right
        Debug.Log("RoomXPos start");
        // roomSize is 3 to 8. The width is roomSize+1, and the height is (roomSize/2)*2 with
        // integer division, so sizes 4 and 5 are both 4 rows tall.
        int roomSize = rng.Next(3, 9);
        bool canSpawn = true;

        // This first pass only checks. Every cell must be inside 1 to mapWidth-2 and still null,
        // or nothing at all is built. A break leaves only the inner loop; the outer loop keeps
        // scanning, but canSpawn can never become true again.
        for (int i = x + roomSize + 3; i > x + 2; i--) {
            for (int j = y + (roomSize / 2); j > y - (roomSize / 2); j--) {
                try {
                    // Refusing row and column 0 and mapWidth-1 means every room cell has grid
                    // neighbours on all sides for CreateWalls to fill.
                    if (i < 1 || i > mapWidth - 2 || j < 1 || j > mapWidth - 2) {
                        canSpawn = false;
                        Debug.Log("room out of bounds");
                        break;
                    } else if (tiles[i, j] != null) {
                        canSpawn = false;
                        Debug.Log("room occupied");
                        break;
                    }
                } catch {
                    Debug.Log("exception in room");
                    canSpawn = false;
                    break;
                }
            }
        }

        if (canSpawn) {
            // The entry cell lies outside the checked area. It fills the gap column between the
            // hall edge at x+1 and the room's first column, overwriting any entry already there.
            GameObject entryTile = new GameObject();
            entryTile.transform.position = new Vector3(x + 2, y, 0);
            entryTile.name = "Tile_" + (x + 2) + "_" + y;
            entryTile.transform.SetParent(baseObj.transform, true);
            entryTile.tag = "Floor";
            entryTile.AddComponent<SpriteRenderer>();
            entryTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
            tiles[x + 2, y] = entryTile;

            // Same ranges as the check loop, so exactly the cells just verified are filled.
            for (int i = x + roomSize + 3; i > x + 2; i--) { //generate room
                for (int j = y + (roomSize / 2); j > y - (roomSize / 2); j--) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(i, j, 0);
                    newTile.name = "Tile_" + i + "_" + j;
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[i, j] = newTile;
                }
            }

            // A separate pass after all the floor is placed. Each room cell independently gets a
            // Skeleton with a 1 in 6 chance (Next(0, 6) is 0 to 5, and only 0 passes), about 4 in
            // a 24-cell room. Skeletons are not parented.
            for (int i = x + roomSize + 3; i > x + 2; i--) {
                for (int j = y + (roomSize / 2); j > y - (roomSize / 2); j--) {
                    if (rng.Next(0, 6) < 1) { //spawn enemy in the room
                        GameObject enemy = Instantiate(Skeleton);
                        enemy.transform.position = new Vector3(i, j, 0);
                    }
                }
            }

            // One chest per room, placed on the entry row at the far column, the room cell
            // farthest from the entry. A Skeleton may also land on that cell.
            GameObject loot = Instantiate(lootChest);
            loot.transform.position = new Vector3(x + roomSize + 3, y, 0);
            loot.GetComponent<LootChest>().dialogBox = dialogWindow;
            loot.GetComponent<LootChest>().dialogText = dialogWinText;

            hasRoom = false;
        }
    }

    /// <summary>
    /// Mirror of CreateRoomXPos for the left side: columns x-roomSize-3 to x-3, entry at (x-2, y),
    /// chest at column x-roomSize-3 on row y. It uses the same size rules, the same all-or-nothing
    /// check and the same 1 in 6 skeleton chance.
    /// </summary>
    private void CreateRoomXNeg(int x, int y) { //Create room going left
        Debug.Log("RoomXNeg start");
        int roomSize = rng.Next(3, 9);
        bool canSpawn = true;

        // These loops run from the far column toward the hall; they cover the same cells as the
        // reverse order would.
        for (int i = x - (roomSize + 3); i < x - 2; i++) {
            for (int j = y + (roomSize / 2); j > y - (roomSize / 2); j--) {
                try {
                    if (i < 1 || i > mapWidth - 2 || j < 1 || j > mapWidth - 2) {
                        canSpawn = false;
                        Debug.Log("room out of bounds");
                        break;
                    } else if (tiles[i, j] != null) {
                        canSpawn = false;
                        Debug.Log("room occupied");
                        break;
                    }
                } catch {
                    Debug.Log("exception in room");
                    canSpawn = false;
                    break;
                }
            }
        }

        if (canSpawn) {
            GameObject entryTile = new GameObject();
            entryTile.transform.position = new Vector3(x - 2, y, 0);
            entryTile.name = "Tile_" + (x - 2) + "_" + y;
            entryTile.transform.SetParent(baseObj.transform, true);
            entryTile.tag = "Floor";
            entryTile.AddComponent<SpriteRenderer>();
            entryTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
            // The entry cell bridges the hall's left edge at x-1 and the room's nearest column at
            // x-3.
            tiles[x - 2, y] = entryTile;

            for (int i = x - (roomSize + 3); i < x - 2; i++) { //generate room
                for (int j = y + (roomSize / 2); j > y - (roomSize / 2); j--) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(i, j, 0);
                    newTile.name = "Tile_" + i + "_" + j;
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[i, j] = newTile;
                }
            }

            for (int i = x - (roomSize + 3); i < x - 2; i++) {
                for (int j = y + (roomSize / 2); j > y - (roomSize / 2); j--) {
                    if (rng.Next(0, 6) < 1) { //spawn enemy in the room
                        GameObject enemy = Instantiate(Skeleton);
                        enemy.transform.position = new Vector3(i, j, 0);
                    }
                }
            }

            GameObject loot = Instantiate(lootChest);
            loot.transform.position = new Vector3(x - (roomSize + 3), y, 0);
            loot.GetComponent<LootChest>().dialogBox = dialogWindow;
            loot.GetComponent<LootChest>().dialogText = dialogWinText;

            hasRoom = false;
        }
    }

    /// <summary>
    /// Room above a horizontal hall whose centre row is y: rows y+3 to y+roomSize+3, columns
    /// x-roomSize/2+1 to x+roomSize/2, entry at (x, y+2) and chest at (x, y+roomSize+3). Here i
    /// walks rows and j walks columns, so the array is read as tiles[j, i].
    /// </summary>
    private void CreateRoomYPos(int x, int y) { //Create room going up
        Debug.Log("RoomYPos start");
        int roomSize = rng.Next(3, 9);
        bool canSpawn = true;

        for (int i = y + roomSize + 3; i > y + 2; i--) {
            for (int j = x + (roomSize / 2); j > x - (roomSize / 2); j--) {
                try {
                    // The same one-cell margin as the side rooms, with j as the column and i as
                    // the row.
                    if (j < 1 || j > mapWidth - 2 || i < 1 || i > mapWidth - 2) {
                        canSpawn = false;
                        Debug.Log("room out of bounds");
                        break;
                    } else if (tiles[j, i] != null) {
                        canSpawn = false;
                        Debug.Log("room occupied");
                        break;
                    }
                } catch {
                    Debug.Log("exception in room");
                    canSpawn = false;
                    break;
                }
            }
        }

        if (canSpawn) {
            GameObject entryTile = new GameObject();
            entryTile.transform.position = new Vector3(x, y + 2, 0);
            entryTile.name = "Tile_" + x + "_" + (y + 2);
            entryTile.transform.SetParent(baseObj.transform, true);
            entryTile.tag = "Floor";
            entryTile.AddComponent<SpriteRenderer>();
            entryTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
            // Fills the row between the hall's top edge at y+1 and the room's first row at y+3.
            tiles[x, y + 2] = entryTile;

            for (int i = y + roomSize + 3; i > y + 2; i--) { //generate room
                for (int j = x + (roomSize / 2); j > x - (roomSize / 2); j--) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(j, i, 0);
                    newTile.name = "Tile_" + j + "_" + i;
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[j, i] = newTile;
                }
            }

            for (int i = y + roomSize + 3; i > y + 2; i--) {
                for (int j = x + (roomSize / 2); j > x - (roomSize / 2); j--) {
                    if (rng.Next(0, 6) < 1) { //spawn enemy in the room
                        GameObject enemy = Instantiate(Skeleton);
                        enemy.transform.position = new Vector3(j, i, 0);
                    }
                }
            }

            GameObject loot = Instantiate(lootChest);
            // The chest sits in the top row, in column x, farthest from the entry.
            loot.transform.position = new Vector3(x, y + roomSize + 3, 0);
            loot.GetComponent<LootChest>().dialogBox = dialogWindow;
            loot.GetComponent<LootChest>().dialogText = dialogWinText;

            hasRoom = false;
        }
    }

    /// <summary>
    /// Room below a horizontal hall: rows y-roomSize-3 to y-3, columns x-roomSize/2+1 to
    /// x+roomSize/2, entry at (x, y-2) and chest at (x, y-roomSize-3) in the bottom row. Size,
    /// checking and skeleton rules match the other rooms.
    /// </summary>
    private void CreateRoomYNeg(int x, int y) { //Create room going down
        Debug.Log("RoomYNeg start");
        int roomSize = rng.Next(3, 9);
        bool canSpawn = true;

        // Rows run upward from the far bottom row toward the hall.
        for (int i = y - (roomSize + 3); i < y - 2; i++) {
            for (int j = x + (roomSize / 2); j > x - (roomSize / 2); j--) {
                try {
                    if (j < 1 || j > mapWidth - 2 || i < 1 || i > mapWidth - 2) {
                        canSpawn = false;
                        Debug.Log("room out of bounds");
                        break;
                    } else if (tiles[j, i] != null) {
                        canSpawn = false;
                        Debug.Log("room occupied");
                        break;
                    }
                } catch {
                    Debug.Log("exception in room");
                    canSpawn = false;
                    break;
                }
            }
        }

        if (canSpawn) {
            GameObject entryTile = new GameObject();
            entryTile.transform.position = new Vector3(x, y - 2, 0);
            entryTile.name = "Tile_" + x + "_" + (y - 2);
            entryTile.transform.SetParent(baseObj.transform, true);
            entryTile.tag = "Floor";
            entryTile.AddComponent<SpriteRenderer>();
            entryTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
            // Bridges the hall's bottom edge at y-1 and the room's top row at y-3.
            tiles[x, y - 2] = entryTile;

            for (int i = y - (roomSize + 3); i < y - 2; i++) { //generate room
                for (int j = x + (roomSize / 2); j > x - (roomSize / 2); j--) {
                    GameObject newTile = new GameObject();
                    newTile.transform.position = new Vector3(j, i, 0);
                    newTile.name = "Tile_" + j + "_" + i;
                    newTile.transform.SetParent(baseObj.transform, true);
                    newTile.tag = "Floor";
                    newTile.AddComponent<SpriteRenderer>();
                    newTile.GetComponent<SpriteRenderer>().sprite = RandomDirt();
                    tiles[j, i] = newTile;
                }
            }

            for (int i = y - (roomSize + 3); i < y - 2; i++) {
                for (int j = x + (roomSize / 2); j > x - (roomSize / 2); j--) {
                    if (rng.Next(0, 6) < 1) { //spawn enemy in the room
                        GameObject enemy = Instantiate(Skeleton);
                        enemy.transform.position = new Vector3(j, i, 0);
                    }
                }
            }

            GameObject loot = Instantiate(lootChest);
            loot.transform.position = new Vector3(x, y - (roomSize + 3), 0);
            loot.GetComponent<LootChest>().dialogBox = dialogWindow;
            loot.GetComponent<LootChest>().dialogText = dialogWinText;

            hasRoom = false;
        }
    }

    /// <summary>
    /// Visits every cell, column by column from the left and each column bottom to top. For each
    /// empty cell the tests below run in order, and the first whose listed neighbours are all
    /// tagged Floor decides the tile. Three-sided patterns come first, then opposite pairs, corner
    /// pairs, single sides and diagonals. Here j+1 is the cell above and i+1 the cell to the right.
    /// </summary>
    private void CreateWalls() {
        for (int i = 0; i < mapWidth; i++) {
            for (int j = 0; j < mapWidth; j++) {
                // Only empty cells change. Each new wall is stored at once, so cells visited later
                // see it as a Wall, not a Floor; walls therefore respond only to floor tiles,
                // never to other walls.
                if (tiles[i, j] == null) {
                    // Reading .tag on a null neighbour throws NullReferenceException, and i±1 or
                    // j±1 past the grid edge throws IndexOutOfRangeException. The empty catch
                    // turns either case into a failed test and moves on to the next pattern.
                    // Because && stops early, a test can also fail without throwing once an
                    // earlier neighbour is not floor.
                    try {
                        // Floor to the right, above and below.
                        if (tiles[i + 1, j].tag == "Floor" && tiles[i, j + 1].tag == "Floor" && tiles[i, j - 1].tag == "Floor") {
                            GameObject emptyspot5 = new GameObject();
                            emptyspot5.transform.position = new Vector3(i, j, 0);
                            emptyspot5.name = "Tile_" + i + "_" + j;
                            emptyspot5.transform.SetParent(colliderObj.transform, true);
                            emptyspot5.tag = "Wall";
                            emptyspot5.AddComponent<SpriteRenderer>();
                            emptyspot5.GetComponent<SpriteRenderer>().sprite = wallrightthreeSprite;
                            // Walls get a static Rigidbody2D, so physics never moves them, and a
                            // BoxCollider2D added after the sprite is set, so Unity sizes the box
                            // to that sprite.
                            emptyspot5.AddComponent<Rigidbody2D>();
                            emptyspot5.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot5.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot5;
                            // Skips the remaining tests, so each empty cell receives exactly one
                            // tile.
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor to the left, above and below.
                        if (tiles[i - 1, j].tag == "Floor" && tiles[i, j + 1].tag == "Floor" && tiles[i, j - 1].tag == "Floor") {
                            GameObject emptyspot6 = new GameObject();
                            emptyspot6.transform.position = new Vector3(i, j, 0);
                            emptyspot6.name = "Tile_" + i + "_" + j;
                            emptyspot6.transform.SetParent(colliderObj.transform, true);
                            emptyspot6.tag = "Wall";
                            emptyspot6.AddComponent<SpriteRenderer>();
                            emptyspot6.GetComponent<SpriteRenderer>().sprite = wallleftthreeSprite;
                            emptyspot6.AddComponent<Rigidbody2D>();
                            emptyspot6.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot6.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot6;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor above, right and left.
                        if (tiles[i, j + 1].tag == "Floor" && tiles[i + 1, j].tag == "Floor" && tiles[i - 1, j].tag == "Floor") {
                            GameObject emptyspot1 = new GameObject();
                            emptyspot1.transform.position = new Vector3(i, j, 0);
                            emptyspot1.name = "Tile_" + i + "_" + j;
                            emptyspot1.transform.SetParent(colliderObj.transform, true);
                            emptyspot1.tag = "Wall";
                            emptyspot1.AddComponent<SpriteRenderer>();
                            emptyspot1.GetComponent<SpriteRenderer>().sprite = walltopthreeSprite;
                            emptyspot1.AddComponent<Rigidbody2D>();
                            emptyspot1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot1.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot1;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor below, right and left.
                        if (tiles[i, j - 1].tag == "Floor" && tiles[i + 1, j].tag == "Floor" && tiles[i - 1, j].tag == "Floor") {
                            GameObject emptyspot2 = new GameObject();
                            emptyspot2.transform.position = new Vector3(i, j, 0);
                            emptyspot2.name = "Tile_" + i + "_" + j;
                            emptyspot2.transform.SetParent(colliderObj.transform, true);
                            emptyspot2.tag = "Wall";
                            emptyspot2.AddComponent<SpriteRenderer>();
                            emptyspot2.GetComponent<SpriteRenderer>().sprite = wallbottomthreeSprite;
                            emptyspot2.AddComponent<Rigidbody2D>();
                            emptyspot2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot2.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot2;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor on both horizontal sides. This case uses wallleftthreeSprite, the
                        // same sprite as the left-above-below case.
                        if (tiles[i + 1, j].tag == "Floor" && tiles[i - 1, j].tag == "Floor") {
                            GameObject emptyspot8 = new GameObject();
                            emptyspot8.transform.position = new Vector3(i, j, 0);
                            emptyspot8.name = "Tile_" + i + "_" + j;
                            emptyspot8.transform.SetParent(colliderObj.transform, true);
                            emptyspot8.tag = "Wall";
                            emptyspot8.AddComponent<SpriteRenderer>();
                            emptyspot8.GetComponent<SpriteRenderer>().sprite = wallleftthreeSprite;
                            emptyspot8.AddComponent<Rigidbody2D>();
                            emptyspot8.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot8.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot8;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor above and below.
                        if (tiles[i, j + 1].tag == "Floor" && tiles[i, j - 1].tag == "Floor") {
                            GameObject emptyspot3 = new GameObject();
                            emptyspot3.transform.position = new Vector3(i, j, 0);
                            emptyspot3.name = "Tile_" + i + "_" + j;
                            emptyspot3.transform.SetParent(colliderObj.transform, true);
                            emptyspot3.tag = "Wall";
                            emptyspot3.AddComponent<SpriteRenderer>();
                            emptyspot3.GetComponent<SpriteRenderer>().sprite = walltopbottomSprite;
                            emptyspot3.AddComponent<Rigidbody2D>();
                            emptyspot3.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot3.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot3;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor above and left. The above-right pair follows, then the two pairs
                        // with floor below.
                        if (tiles[i, j + 1].tag == "Floor" && tiles[i - 1, j].tag == "Floor") {
                            GameObject emptyspot7 = new GameObject();
                            emptyspot7.transform.position = new Vector3(i, j, 0);
                            emptyspot7.name = "Tile_" + i + "_" + j;
                            emptyspot7.transform.SetParent(colliderObj.transform, true);
                            emptyspot7.tag = "Wall";
                            emptyspot7.AddComponent<SpriteRenderer>();
                            emptyspot7.GetComponent<SpriteRenderer>().sprite = wallupleftSprite;
                            emptyspot7.AddComponent<Rigidbody2D>();
                            emptyspot7.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot7.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot7;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        if (tiles[i, j + 1].tag == "Floor" && tiles[i + 1, j].tag == "Floor") {
                            GameObject emptyspot10 = new GameObject();
                            emptyspot10.transform.position = new Vector3(i, j, 0);
                            emptyspot10.name = "Tile_" + i + "_" + j;
                            emptyspot10.transform.SetParent(colliderObj.transform, true);
                            emptyspot10.tag = "Wall";
                            emptyspot10.AddComponent<SpriteRenderer>();
                            emptyspot10.GetComponent<SpriteRenderer>().sprite = walluprightSprite;
                            emptyspot10.AddComponent<Rigidbody2D>();
                            emptyspot10.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot10.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot10;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor below and left. This case, and every later case with floor below,
                        // is placed half a cell higher at j + 0.5; its collider moves with it
                        // while its name and array cell stay at (i, j).
                        if (tiles[i, j - 1].tag == "Floor" && tiles[i - 1, j].tag == "Floor") {
                            GameObject emptyspot9 = new GameObject();
                            emptyspot9.transform.position = new Vector3(i, j + 0.5f, 0);
                            emptyspot9.name = "Tile_" + i + "_" + j;
                            emptyspot9.transform.SetParent(colliderObj.transform, true);
                            emptyspot9.tag = "Wall";
                            emptyspot9.AddComponent<SpriteRenderer>();
                            emptyspot9.GetComponent<SpriteRenderer>().sprite = walldownleftSprite;
                            emptyspot9.AddComponent<Rigidbody2D>();
                            emptyspot9.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot9.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot9;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor below and right.
                        if (tiles[i, j - 1].tag == "Floor" && tiles[i + 1, j].tag == "Floor") {
                            GameObject emptyspot12 = new GameObject();
                            emptyspot12.transform.position = new Vector3(i, j + 0.5f, 0);
                            emptyspot12.name = "Tile_" + i + "_" + j;
                            emptyspot12.transform.SetParent(colliderObj.transform, true);
                            emptyspot12.tag = "Wall";
                            emptyspot12.AddComponent<SpriteRenderer>();
                            emptyspot12.GetComponent<SpriteRenderer>().sprite = walldownrightSprite;
                            emptyspot12.AddComponent<Rigidbody2D>();
                            emptyspot12.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot12.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot12;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor only to the right: every pattern pairing the right side with
                        // another side was already tried above.
                        if (tiles[i + 1, j].tag == "Floor") {
                            GameObject emptyspot13 = new GameObject();
                            emptyspot13.transform.position = new Vector3(i, j, 0);
                            emptyspot13.name = "Tile_" + i + "_" + j;
                            emptyspot13.transform.SetParent(colliderObj.transform, true);
                            emptyspot13.tag = "Wall";
                            emptyspot13.AddComponent<SpriteRenderer>();
                            emptyspot13.GetComponent<SpriteRenderer>().sprite = wallrightSprite;
                            emptyspot13.AddComponent<Rigidbody2D>();
                            emptyspot13.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot13.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot13;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor only to the left.
                        if (tiles[i - 1, j].tag == "Floor") {
                            GameObject emptyspot14 = new GameObject();
                            emptyspot14.transform.position = new Vector3(i, j, 0);
                            emptyspot14.name = "Tile_" + i + "_" + j;
                            emptyspot14.transform.SetParent(colliderObj.transform, true);
                            emptyspot14.tag = "Wall";
                            emptyspot14.AddComponent<SpriteRenderer>();
                            emptyspot14.GetComponent<SpriteRenderer>().sprite = wallleftSprite;
                            emptyspot14.AddComponent<Rigidbody2D>();
                            emptyspot14.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot14.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot14;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor only above.
                        if (tiles[i, j + 1].tag == "Floor") {
                            GameObject emptyspot15 = new GameObject();
                            emptyspot15.transform.position = new Vector3(i, j, 0);
                            emptyspot15.name = "Tile_" + i + "_" + j;
                            emptyspot15.transform.SetParent(colliderObj.transform, true);
                            emptyspot15.tag = "Wall";
                            emptyspot15.AddComponent<SpriteRenderer>();
                            emptyspot15.GetComponent<SpriteRenderer>().sprite = wallupSprite;
                            emptyspot15.AddComponent<Rigidbody2D>();
                            emptyspot15.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot15.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot15;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor only below; raised half a cell like the other below cases.
                        if (tiles[i, j - 1].tag == "Floor") {
                            GameObject emptyspot16 = new GameObject();
                            emptyspot16.transform.position = new Vector3(i, j + 0.5f, 0);
                            emptyspot16.name = "Tile_" + i + "_" + j;
                            emptyspot16.transform.SetParent(colliderObj.transform, true);
                            emptyspot16.tag = "Wall";
                            emptyspot16.AddComponent<SpriteRenderer>();
                            emptyspot16.GetComponent<SpriteRenderer>().sprite = walldownSprite;
                            emptyspot16.AddComponent<Rigidbody2D>();
                            emptyspot16.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                            emptyspot16.AddComponent<BoxCollider2D>();
                            tiles[i, j] = emptyspot16;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Only diagonal floor remains. These tiles are drawn but get no
                        // Rigidbody2D or BoxCollider2D, so they block nothing. Here the floor is
                        // diagonally below-right, drawn with walldownSprite half a cell up.
                        if (tiles[i + 1, j - 1].tag == "Floor") {
                            GameObject emptyspot11 = new GameObject();
                            emptyspot11.transform.position = new Vector3(i, j + 0.5f, 0);
                            emptyspot11.name = "Tile_" + i + "_" + j;
                            emptyspot11.transform.SetParent(colliderObj.transform, true);
                            emptyspot11.tag = "Wall";
                            emptyspot11.AddComponent<SpriteRenderer>();
                            emptyspot11.GetComponent<SpriteRenderer>().sprite = walldownSprite;
                            tiles[i, j] = emptyspot11;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor diagonally below-left, drawn the same way as the below-right case.
                        if (tiles[i - 1, j - 1].tag == "Floor") {
                            GameObject emptyspot17 = new GameObject();
                            emptyspot17.transform.position = new Vector3(i, j + 0.5f, 0);
                            emptyspot17.name = "Tile_" + i + "_" + j;
                            emptyspot17.transform.SetParent(colliderObj.transform, true);
                            emptyspot17.tag = "Wall";
                            emptyspot17.AddComponent<SpriteRenderer>();
                            emptyspot17.GetComponent<SpriteRenderer>().sprite = walldownSprite;
                            tiles[i, j] = emptyspot17;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor diagonally above-right, drawn with wallcornerSprite at the grid
                        // position.
                        if (tiles[i + 1, j + 1].tag == "Floor") {
                            GameObject emptyspot19 = new GameObject();
                            emptyspot19.transform.position = new Vector3(i, j, 0);
                            emptyspot19.name = "Tile_" + i + "_" + j;
                            emptyspot19.transform.SetParent(colliderObj.transform, true);
                            emptyspot19.tag = "Wall";
                            emptyspot19.AddComponent<SpriteRenderer>();
                            emptyspot19.GetComponent<SpriteRenderer>().sprite = wallcornerSprite;
                            tiles[i, j] = emptyspot19;
                            continue;
                        }
                    } catch {
                    }
                    try {
                        // Floor diagonally above-left.
                        if (tiles[i - 1, j + 1].tag == "Floor") {
                            GameObject emptyspot18 = new GameObject();
                            emptyspot18.transform.position = new Vector3(i, j, 0);
                            emptyspot18.name = "Tile_" + i + "_" + j;
                            emptyspot18.transform.SetParent(colliderObj.transform, true);
                            emptyspot18.tag = "Wall";
                            emptyspot18.AddComponent<SpriteRenderer>();
                            emptyspot18.GetComponent<SpriteRenderer>().sprite = wallcornerSprite;
                            tiles[i, j] = emptyspot18;
                            continue;
                        }
                    } catch {
                    }

                    // Reached only when none of the eight neighbours is floor. This is a filler
                    // tile with no collider; after the loop, no cell of tiles is null.
                    GameObject emptyspot20 = new GameObject();
                    emptyspot20.transform.position = new Vector3(i, j, 0);
                    emptyspot20.name = "Tile_" + i + "_" + j;
                    emptyspot20.transform.SetParent(colliderObj.transform, true);
                    emptyspot20.tag = "Wall";
                    emptyspot20.AddComponent<SpriteRenderer>();
                    emptyspot20.GetComponent<SpriteRenderer>().sprite = emptySprite;
                    tiles[i, j] = emptyspot20;
                }
            }
        }
    }
}
