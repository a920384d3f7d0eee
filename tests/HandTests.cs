/*
 * Tests the level's hand mechanics: picked keys and the doors they open, objects that react to
 * being seen, the left arm reaching toward its target, and hands that grab bodies with a joint or
 * doors with a spring. A picked key writes into globals arrays indexed by its whichKey and
 * whichEvent, and a door checks these when it receives Catch. The Fire1 axis drives the left arm.
 */
using UnityEngine;
using Xunit;

/// <summary>Keys and doors, and the hands that reach, grab and touch.</summary>
public class HandTests : Scene
{
    [Fact]
    public void AKeyUnlocksItsDoorAndOtherDoorsStayLocked()
    {
        Level level = Level.Build();
        GameObject key = Make("key", Vector3.zero);
        pickKey pick = key.AddComponent<pickKey>();
        pick.whichKey = 2;
        pick.whichEvent = 6;
        pick.value = 3;
        pick.sound = Level.Clip("key");
        GameObject door = Body("door", new Vector3(0, 1, 5), Vector3.zero).gameObject;
        door.AddComponent<HingeJoint>();
        door.AddComponent<unlockableDoor>().key = 2;
        door.AddComponent<LockedDoors>().locked = true;
        // A locked door starts with a hinge limit of 1 and its position frozen along z.
        Engine.Frame();
        Assert.Equal(1, door.hingeJoint.limits.max);
        Assert.Equal(RigidbodyConstraints.FreezePositionZ, door.rigidbody.constraints);

        // Catch before the key is picked only shows the locked message. Destroying the key object
        // counts as picking it: key slot 2 becomes 1, event slot 6 takes the value 3, and the
        // key's sound plays.
        door.SendMessage("Catch");
        Assert.StartsWith("The door is locked.", pickTextControll.text);
        Object.Destroy(key);
        Engine.Frame();
        Assert.Equal(1, globals.keys[2]);
        Assert.Equal(3, globals.events[6]);
        Assert.Equal("You picked up a key.", pickTextControll.text);
        Assert.Same(pick.sound, globals.audioSource.clip);
        Assert.True(globals.audioSource.isPlaying);

        // With key 2 held, Catch unlocks the door. After one frame the hinge opens to 110, the
        // constraints are cleared, and neither unlock component remains on the door.
        door.SendMessage("Catch");
        Assert.Equal("Door unlocked", pickTextControll.text);
        Engine.Frame();
        Assert.Equal(110, door.hingeJoint.limits.max);
        Assert.Equal(RigidbodyConstraints.None, door.rigidbody.constraints);
        Assert.Null(door.GetComponent<unlockableDoor>());
        Assert.Null(door.GetComponent<unlockDoor>());
    }

    [Fact]
    public void SightingsOfASawableObjectRotateDestroyAndWakeThings()
    {
        Level level = Level.Build();
        level.player.transform.position = new Vector3(0, 1, 12);
        SawableObject saw = Make("sack", new Vector3(1, 1.8f, 15)).AddComponent<SawableObject>();
        rotateAfterSee turn = saw.gameObject.AddComponent<rotateAfterSee>();
        turn.saw = saw;
        turn.rot = new Vector3(0, 90, 0);
        destroyAfterSeens gone = saw.gameObject.AddComponent<destroyAfterSeens>();
        gone.saw = saw;
        gone.seens = 2;
        gone.targetDes = Make("target", Vector3.zero);
        sackMoves sack = saw.gameObject.AddComponent<sackMoves>();
        sack.saw = saw;
        sack.components = new Behaviour[] { saw.gameObject.AddComponent<Rotator>(), saw.gameObject.AddComponent<Pendulum>() };
        foreach (Behaviour component in sack.components) component.enabled = false;

        // Within 80 frames the player has seen the sack. sackMoves enables only the first of its
        // components and then disables itself.
        Frames(80);
        Assert.True(saw.see);
        Assert.True(sack.components[0].enabled);
        Assert.False(sack.components[1].enabled || sack.enabled);
        // Each turn away and back adds one sighting and rotates the sack another 90 degrees. After
        // the second sighting, which matches seens 2, the destroy target is gone.
        for (int i = 1; i <= 2; i++)
        {
            level.player.transform.rotation = Quaternion.Euler(0, 180, 0);
            Engine.Frame();
            level.player.transform.rotation = Quaternion.identity;
            Engine.Frame();
            Assert.Equal(i, saw.seenCounter);
            Assert.Equal(90 * i, saw.transform.eulerAngles.y, 2);
        }
        Assert.False(gone.targetDes);
    }

    [Fact]
    public void FireOneBendsTheLeftArmTowardItsTargetAndReleasingReturnsIt()
    {
        Level level = Level.Build();
        Engine.Frame();
        Vector3 rest = level.limbL.hand.position;
        // Three frames into Fire1, the hand is strictly between its rest position and the target,
        // and neither distance exceeds the rest-to-target span.
        Input.SetAxis("Fire1", 1);
        Frames(3);
        float[] partway = { Vector3.Distance(level.limbL.hand.position, rest), Vector3.Distance(level.limbL.hand.position, level.limbL.target.position) };
        Assert.All(partway, distance => Assert.InRange(distance, 0.01f, Vector3.Distance(rest, level.limbL.target.position)));
        // By frame 30, transition is about 1, and the hand lies on the line from the shoulder to
        // the target, about 0.53 from the shoulder. The right limb has not moved.
        Frames(27);
        Assert.InRange(level.limbL.transition, 0.99f, 1);
        Vector3 shoulder = level.limbL.upperArm.position;
        Assert.InRange(Vector3.Angle(level.limbL.hand.position - shoulder, level.limbL.target.position - shoulder), 0, 1);
        Assert.InRange(Vector3.Distance(level.limbL.hand.position, shoulder), 0.52f, 0.54f);
        Assert.Equal(0, level.limbR.transition);

        // Sixty frames after release, transition is back to about 0 and the hand sits on its
        // posNear point.
        Input.SetAxis("Fire1", 0);
        Frames(60);
        Assert.InRange(level.limbL.transition, 0, 0.01f);
        Assert.InRange(Vector3.Distance(level.handL.transform.localPosition, level.handL.posNear.transform.localPosition), 0, 0.01f);
    }

    [Fact]
    public void AReachingHandGrabsATouchedBodyByAJointAndLetsGoWhenTheArmComesBack()
    {
        Level level = Level.Build();
        Engine.Frame();
        // A body placed at the hand shows the too-heavy message on its first frame, before any
        // reach.
        GameObject crate = Body("crate", level.handL.transform.position, Vector3.zero).gameObject;
        crate.AddComponent<touchMessage>();
        crate.AddComponent<chestOpener>();
        Engine.Frame();
        Assert.Equal("It's too heavy.", pickTextControll.text);

        // Reaching grabs the body. A dragger object joins it with a CharacterJoint, the animator's
        // handsL becomes 1, the hand is parented to the crate, and the crate gets upward velocity.
        Input.SetAxis("Fire1", 1);
        Frames(3);
        GameObject dragger = GameObject.Find("dragger_HandTargetL");
        Assert.Same(crate, level.handL.catched);
        Assert.Same(crate.rigidbody, dragger.GetComponent<CharacterJoint>().connectedBody);
        Assert.Equal(1, level.controll.myAnimator.GetInteger("handsL"));
        Assert.Same(crate.transform, level.handL.transform.parent);
        Assert.True(crate.rigidbody.velocity.y > 0);

        // Ten frames after release, the catch is cleared, the dragger is destroyed, and the hand
        // returns under the main camera.
        Input.SetAxis("Fire1", 0);
        Frames(10);
        Assert.Null(level.handL.catched);
        Assert.False(dragger);
        Assert.Same(level.mainCamera.transform, level.handL.transform.parent);
        Assert.Equal(0, level.controll.myAnimator.GetInteger("handsL"));
    }

    [Fact]
    public void HandsHoldDoorsBySpringsAndPickKeysAtFullReach()
    {
        Level level = Level.Build();
        Engine.Frame();
        // A body tagged Doors is placed under the left hand, and a key-tagged trigger-sized box
        // under the right one.
        GameObject door = Body("door", level.handL.transform.position, Vector3.zero, "Doors").gameObject;
        door.AddComponent<unlockableDoor>();
        GameObject key = Make("key", level.handR.transform.position, "key");
        key.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        key.AddComponent<pickKey>().whichKey = 4;
        Input.SetAxis("Fire1", 1);
        Input.SetAxis("Fire2", 1);
        Frames(3);
        // A door is held with a SpringJoint instead of a CharacterJoint, and catching it while
        // locked shows the locked message.
        Assert.True(level.handL.doorCatch);
        Assert.Same(door.rigidbody, GameObject.Find("dragger_HandTargetL").GetComponent<SpringJoint>().connectedBody);
        Assert.StartsWith("The door is locked.", pickTextControll.text);

        // Walking backward pulls the held door along negative z. Within five more frames, the
        // right hand has picked the key into slot 4.
        Input.SetAxis("Vertical", -1);
        Engine.Frame();
        Assert.True(door.rigidbody.velocity.z < -1);
        Frames(5);
        Assert.False(key);
        Assert.Equal(1, globals.keys[4]);
    }
}
