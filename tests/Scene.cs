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

    /// <summary>A small box with a rigidbody that gravity leaves alone, moving at velocity.</summary>
    protected static Rigidbody Body(string name, Vector3 position, Vector3 velocity, string tag = "Untagged")
    {
        GameObject body = Make(name, position, tag);
        body.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        Rigidbody rigid = body.AddComponent<Rigidbody>();
        rigid.useGravity = false;
        rigid.velocity = velocity;
        return rigid;
    }
}
