using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game's level in the engine stand-in: builds the rig, walks forward for two seconds,
/// then stands facing the watched object until the player blacks out and respawns at the
/// checkpoint. Prints one line per second of game time.
/// </summary>
public static class Program
{
    public static int Main()
    {
        TextWriter report = Console.Out;
        // The scripts' own log lines (print, Debug.Log) are left out of the report.
        Console.SetOut(TextWriter.Null);
        Level level = Level.Build();
        Input.SetAxis("Vertical", 1);
        for (int second = 1; second <= 120; second++)
        {
            while (Time.time < second)
            {
                Engine.Frame();
                if (Time.time >= 2) Input.SetAxis("Vertical", 0);
            }
            report.WriteLine("t={0,4:F0}s  position {1}  consc {2,6:F1}  fov {3,6:F1}  action {4,2}  deads {5}",
                Time.time, level.player.transform.position, level.consc.consc, level.mainCamera.camera.fieldOfView,
                level.round.action, globals.deads);
            if (globals.deads > 0) return 0;
        }
        return 1;
    }
}
