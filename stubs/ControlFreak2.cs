// Stand-in for the ControlFreak2 touch-control asset: with no touch control bound, its input
// answers from the engine's keys.
using UnityEngine;

namespace ControlFreak2 {

public static class CF2Input {
	public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
}
}
