// Stand-ins for outside assets the scripts reach: the 2D Toolkit button, the car camera and the
// minimap. Each keeps only the member the scripts use.
using UnityEngine;

/// <summary>A 2D Toolkit button; its tag carries its number, and its click reaches the scripts by SendMessage.</summary>
public class tk2dUIItem : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour { public Transform playerCar; }

public class MapCanvasController : MonoBehaviour { public Transform playerTransform; }
