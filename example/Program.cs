// Starts the game: builds the scene, starts it as Unity would and runs the commands typed on standard input.
using System;
using UnityEngine;

Scene.Build();
Engine.StartScene();
Engine.Run(Console.In);
