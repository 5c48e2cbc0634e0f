// The start: it registers the level as scene 0 and the captives alone as scene 1, loads the scene whose
// build index is its one argument (scene 0 when none is given), and plays one frame for each line of
// standard input, holding the keys named on it. At the end it prints each object of the loaded scene,
// the plain stand-in for the screen.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

PlayerLoop.scenes.Add (Level.Build);
PlayerLoop.scenes.Add (Level.Captives);
SceneManager.LoadScene (args.Length > 0 ? int.Parse (args [0]) : 0);
string line;
while ((line = Console.ReadLine ()) != null) {
	PlayerLoop.Frame (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
}
foreach (GameObject o in PlayerLoop.objects) {
	SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
	Console.WriteLine ($"{o.name}: x {o.transform.position.x}, facing {o.transform.localScale.x}"
		+ (sprite == null ? "" : $", shows {sprite.enabled}, sprite {sprite.sprite?.name}, colour {sprite.color}"));
}
