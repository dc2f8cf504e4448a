/*
 * Declares a component with no members, so attaching it does nothing.
 */
using UnityEngine;

public class TypeWriterScript : MonoBehaviour {

}
