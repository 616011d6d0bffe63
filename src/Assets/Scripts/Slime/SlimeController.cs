using UnityEngine;

public class SlimeController : MonoBehaviour {

    /// <summary>
    /// Both stay null until Dungeon calls CreatePoints on a spawned slime.
    /// </summary>
    public Transform pointOne, pointTwo;

    // Gives the slime the two points on its hallway, set by Dungeon
    public void CreatePoints(Transform one, Transform two) {
        pointOne = one;
        pointTwo = two;
    }
}
