/*
 * Holds the player's car object, which Program.Level1 assigns.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public GameObject playerCar;
}
