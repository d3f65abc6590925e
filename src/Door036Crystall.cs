/*
 * Marker component for a crystal; cells and the controller compare references to it.
 */
using UnityEngine;

public class Door036Crystall : MonoBehaviour {

}
