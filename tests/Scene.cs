using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with the game's static state as a new run has it.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        Engine.Reset();
        Random.seed = 7;
        globals.pause = globals.adrenaline = false;
        globals.gameStarts = 0;
        globals.events = new int[20];
        globals.keys = new int[20];
        pickTextControll.see = 0;
        pickTextControll.text = null;
        menuControll.go = 0;
        ConscLevel.DEAD = ConscLevel.FINISH = false;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        return Level.Make(name, null, position, tag);
    }
}
