// The start: it registers the level as scene 0, loads it, and plays one frame for each line of standard
// input, holding the keys named on it. At the end it prints each object of the loaded scene, the plain
// stand-in for the screen.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

PlayerLoop.scenes.Add (Level.Build);
SceneManager.LoadScene (0);
string line;
while ((line = Console.ReadLine ()) != null) {
	PlayerLoop.Frame (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
}
foreach (GameObject o in PlayerLoop.objects) {
	SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
	Console.WriteLine ($"{o.name}: x {o.transform.position.x}, facing {o.transform.localScale.x}"
		+ (sprite == null ? "" : $", shows {sprite.enabled}, sprite {sprite.sprite?.name}, colour {sprite.color}"));
}
