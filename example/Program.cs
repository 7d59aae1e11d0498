// Plays the part of Unity's host in a terminal: runs the frames about sixty times a second with the
// time measured, passes on the key typed, and ends once the End scene has cleared the Cat away.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

// ReadKey is called only when a key is waiting, so the loop never blocks; with redirected input no
// key is ever passed.
Console.WriteLine("Attack with the number keys 1, 2 and 3; type the letter shown to dodge.");
Scenes.Start();
Stopwatch clock = Stopwatch.StartNew();
double last = 0;
while (GameObject.FindGameObjectWithTag("Cat") != null)
{
    Thread.Sleep(16);
    double now = clock.Elapsed.TotalSeconds;
    string key = !Console.IsInputRedirected && Console.KeyAvailable ? Console.ReadKey(true).KeyChar.ToString() : "";
    Engine.Frame((float)(now - last), key);
    last = now;
}
