// Stand-in for Unity Standard Assets' MouseLook, which turns its object with the mouse axes. The game only switches it
// off (Plataformas, before any Update), so nothing of it is needed here.
using UnityEngine;

public class MouseLook : MonoBehaviour { }
