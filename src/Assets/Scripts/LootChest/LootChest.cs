/*
 * Holds the dialog window and text that a spawned chest shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class LootChest : MonoBehaviour {

    public GameObject dialogBox;
    public Text dialogText;
}
