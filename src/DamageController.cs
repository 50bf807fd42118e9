/*
 * A Unity component with no members of its own, so attaching it adds only what MonoBehaviour
 * gives.
 */
using UnityEngine;

public class DamageController : MonoBehaviour {
}
