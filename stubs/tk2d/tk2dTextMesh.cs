// Stand-in for 2D Toolkit's text label, written from its callers: it only keeps the text it shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}
