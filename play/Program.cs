// The start: what Unity's player does for this game. It registers the scenes and prefabs, loads
// _start and runs the loop paced to the clock; keys typed at the terminal go to the engine's Input
// (a key stays held while the terminal repeats it) and the text screen is redrawn a few times a
// second. Esc or the end of input quits through Application.Quit, so OnApplicationQuit saves.
// Resumed after Ctrl+Z (SIGCONT), the loop sends OnApplicationPause, as a phone does on coming back.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;

public static class Program
{
    static readonly BlockingCollection<string> keys = new BlockingCollection<string>();
    static int resumed;
    static PosixSignalRegistration onResume;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.paced = true;
        Engine.log = new StreamWriter("play.log") { AutoFlush = true };
        new Thread(ReadKeys) { IsBackground = true }.Start();
        if (!OperatingSystem.IsWindows()) onResume = PosixSignalRegistration.Create(PosixSignal.SIGCONT, _ => resumed = 1);
        Engine.Load("_start");

        var clock = Stopwatch.StartNew();
        var held = new Dictionary<string, double>();
        double last = 0, drawn = -1;
        string screen = null;
        while (!Engine.quit)
        {
            double now = clock.Elapsed.TotalSeconds;
            while (keys.TryTake(out var key))
            {
                if (key == null || key == "escape") { UnityEngine.Application.Quit(); break; }
                if (!held.ContainsKey(key)) Engine.Hold(key);
                held[key] = now;
            }
            if (Interlocked.Exchange(ref resumed, 0) == 1) { Engine.Pause(); screen = null; }
            // A key is let go when the terminal stops repeating it.
            foreach (var key in new List<string>(held.Keys))
                if (now - held[key] > 0.6) { Engine.Release(key); held.Remove(key); }
            Engine.Frame((float)Math.Min(0.1, now - last));
            last = now;
            if (now - drawn >= 0.2 || Engine.quit)
            {
                drawn = now;
                string text = Engine.Text();
                if (text != screen) Draw(screen = text);
            }
            Thread.Sleep(15);
        }
    }

    static void Draw(string text)
    {
        if (Console.IsOutputRedirected) Console.WriteLine(text);
        else Console.Write("\x1b[H\x1b[J" + text.Replace("\n", "\x1b[K\n"));
    }

    /// <summary>Turns what the terminal sends into Unity key names; null at the end of input.</summary>
    static void ReadKeys()
    {
        if (!Console.IsInputRedirected)
        {
            while (true)
            {
                var k = Console.ReadKey(true);
                keys.Add(k.Key switch
                {
                    ConsoleKey.UpArrow => "up", ConsoleKey.DownArrow => "down", ConsoleKey.LeftArrow => "left",
                    ConsoleKey.RightArrow => "right", ConsoleKey.Escape => "escape", ConsoleKey.Enter => "return",
                    ConsoleKey.Backspace => "backspace", ConsoleKey.Spacebar => "space",
                    _ => char.ToLowerInvariant(k.KeyChar).ToString()
                });
            }
        }
        int c;
        while ((c = Console.In.Read()) >= 0)
        {
            if (c == 27 && Console.In.Peek() == '[')
            {
                Console.In.Read();
                keys.Add(Console.In.Read() switch { 'A' => "up", 'B' => "down", 'C' => "right", _ => "left" });
            }
            else keys.Add(c == 27 ? "escape" : c == '\r' || c == '\n' ? "return" : c == 127 ? "backspace" : ((char)c).ToString().ToLowerInvariant());
        }
        keys.Add(null);
    }
}
