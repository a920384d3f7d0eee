/*
 * Puts a bare player on a floor with the character controller, motor and input scripts, then
 * checks that it rests without input and walks forward under the Vertical axis.
 */
using UnityEngine;
using Xunit;

public class WalkTests : Scene
{
    [Fact]
    public void TheVerticalAxisWalksThePlayerForwardOnTheFloor()
    {
        Make("Floor", new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(50, 1, 50);
        GameObject player = Make("Player", new Vector3(0, 1, 0));
        player.AddComponent<CharacterController>();
        CharacterMotorC motor = player.AddComponent<CharacterMotorC>();
        player.AddComponent<FPSInputControllerC>();

        Frames(30);
        Assert.Equal(new Vector3(0, 1, 0), player.transform.position);

        Input.SetAxis("Vertical", 1);
        Frames(60);
        // 60 frames at full input are expected to cover the motor's max forward speed in z, within
        // 5 percent.
        Assert.InRange(player.transform.position.z, motor.movement.maxForwardSpeed * 0.95f, motor.movement.maxForwardSpeed * 1.05f);
        Assert.Equal(1, player.transform.position.y, 3);
        Assert.True(player.GetComponent<CharacterController>().isGrounded);
    }
}
