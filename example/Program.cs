// Starts the game: loads the scene, then carries out one typed command a line until `quit`, the end
// of input or Application.Quit.
using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
Scene scene = new Scene();
scene.Frame();
Console.WriteLine("Scene loaded. Commands: wait S, click Type.Method, set NAME on|off, press NAME, release NAME, key NAME, tilt X, mouse DX DY, move X Z, enter NAME..., exit NAME..., show, quit");
string line;
while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
	scene.Do(line);
