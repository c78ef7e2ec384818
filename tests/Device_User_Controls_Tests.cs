/*
 * Tests that drive the device user by holding keys for a given number of frames, using a fixture
 * that keeps its scene running between calls. One group covers walking, running and turning, where
 * positions accumulate across steps. Another covers the Rage cast, its logged phases and its
 * guards. The last holds W against a loopback server and reads the input datagrams the game sends.
 */
using System.Linq;
using IxvaVo;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class Device_User_Controls_Tests
{
    /// <summary>
    /// Two frames let the offline user spawn. Single throws unless exactly one user entity exists,
    /// so it also checks that nothing else spawned.
    /// </summary>
    static GlobalUser Spawned_User(Scene_Fixture fixture)
    {
        fixture.Frames(2);
        return fixture.scene.worldData.GameWorld_UsersEntities_Dictionary.Values.Single().thisGlobalUser;
    }

    [Fact]
    public void W_walks_LeftShift_runs_and_a_Fighter_never_runs()
    {
        using (var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1 }))
        {
            GlobalUser barbarian = Spawned_User(fixture);
            // Sixty frames of W walk 4.5 units along z with yaw 0. Later asserts read cumulative
            // positions, because the same fixture keeps running.
            fixture.Frames(60, KeyCode.W);
            Assert.Equal(4.5, barbarian.transform.position.z, 3);
            Assert.Equal(0, barbarian.transform.eulerAngles.y, 3);
            // Adding LeftShift for sixty frames lifts z from 4.5 to 8.5, so 4.0 more is covered.
            fixture.Frames(60, KeyCode.W, KeyCode.LeftShift);
            Assert.Equal(8.5, barbarian.transform.position.z, 3);
            // D turns the user to yaw 90 and moves it along x.
            fixture.Frames(60, KeyCode.D);
            Assert.Equal(3.5, barbarian.transform.position.x, 3);
            Assert.Equal(90, barbarian.transform.eulerAngles.y, 3);
        }
        // A fresh Fighter fixture gets the same 4.5 with LeftShift held as the Barbarian gets from
        // walking alone, so Shift gives this class no extra distance.
        using (var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1, className = GameClassName.Fighter }))
        {
            GlobalUser fighter = Spawned_User(fixture);
            fixture.Frames(60, KeyCode.W, KeyCode.LeftShift);
            Assert.Equal(4.5, fighter.transform.position.z, 3);
        }
    }

    [Fact]
    public void R_rages_through_its_phases_and_then_stops_casting()
    {
        using var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1 });
        GlobalUser user = Spawned_User(fixture);
        // R on one frame starts the cast, and E on the next adds the cancellation token named in
        // the log.
        fixture.Frames(1, KeyCode.R);
        Assert.True(user._Barbarian_Class.IsCasting());
        fixture.Frames(1, KeyCode.E);
        Assert.Contains("Adding Cancelation Token ForRage to transition into Unarmored Defense!", fixture.Log);

        // The count starts at 2 for the R and E frames. Each loop pass adds one frame while
        // casting lasts, with 100 as a cap so a stuck cast cannot hang the test. A result of 22
        // means the cast ended 20 frames after E.
        int frames = 2;
        for (; user._Barbarian_Class.IsCasting() && frames < 100; frames++)
        {
            fixture.Frames(1);
        }
        Assert.Equal(22, frames);
        foreach (string phase in new[] { "Trigger anim", "Wind_Up anim", "Execution anim", "Follow Through anim", "Wind_Down anim", "Rage Completed" })
        {
            Assert.Contains(phase, fixture.Log);
        }
        // Layer 9 of the animator must be back in its idle state after the rage.
        Assert.True(user.animator.GetCurrentAnimatorStateInfo(9).IsName("New State"));
    }

    [Fact]
    public void R_starts_nothing_with_LeftShift_or_while_casting()
    {
        using var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1 });
        GlobalUser user = Spawned_User(fixture);
        // R together with LeftShift must not start a cast.
        fixture.Frames(1, KeyCode.R, KeyCode.LeftShift);
        Assert.False(user._Barbarian_Class.IsCasting());

        fixture.Frames(1);
        // This R starts the cast. The R two frames later, at the eighth frame, still falls inside
        // the 22-frame rage, so the cast duration must stay 350.
        fixture.Frames(5, KeyCode.R);
        fixture.Frames(1);
        fixture.Frames(1, KeyCode.R);
        Assert.Equal(350, user._Barbarian_Class.rage.animation_castDuration);
    }

    [Fact]
    public void Inputs_go_to_the_server_in_a_stamped_batch_of_four()
    {
        using var server = new Loopback_Server();
        using var fixture = new Scene_Fixture(server.Settings());
        // W is held with no frame count, so it stays down while Until keeps the scene running.
        Input.Hold_Keys(KeyCode.W);
        Assert.True(fixture.Until(() => server.datagrams.Count >= 4));

        JObject[] packets = server.datagrams.Take(4).Select(JObject.Parse).ToArray();
        for (int i = 0; i < 4; i++)
        {
            // Each packet of the first batch has the same user, AckNo, zone fields and batch size
            // 4, and SeqNo counts 0 to 3 within the batch.
            Assert.Equal(("u1", "GlobalUserInput", 1, i, 4, 1, 1), ((string)packets[i]["_id"], (string)packets[i]["event_name"], (int)packets[i]["AckNo"], (int)packets[i]["SeqNo"], (int)packets[i]["PkgSz"], (int)packets[i]["ZNo"], (int)packets[i]["SNo"]));
            Assert.Equal(0, (float)packets[i]["rot"][1]);
        }
        // As W walks the user, z grows across the batch while x stays at 2.
        Assert.True((float)packets[0]["pos"][2] < (float)packets[3]["pos"][2]);
        Assert.Equal(2, (float)packets[3]["pos"][0]);

        // Once the ping ends, the next batch goes out: the four inputs that followed, none dropped.
        fixture.scene.worldData.GameWorld_UsersEntities_Dictionary["u1"].thisGlobalUser._Network_Manager.Pinging = false;
        Assert.True(fixture.Until(() => server.datagrams.Count >= 8));
        packets = server.datagrams.Take(8).Select(JObject.Parse).ToArray();
        // SeqNo starts again at 0 for the second batch.
        Assert.Equal((0, 3), ((int)packets[4]["SeqNo"], (int)packets[7]["SeqNo"]));
        // The z step from packet 3 to 4 equals the step from 2 to 3, so no input frame was skipped
        // between the two batches.
        Assert.Equal((float)packets[3]["pos"][2] - (float)packets[2]["pos"][2], (float)packets[4]["pos"][2] - (float)packets[3]["pos"][2], 3);
    }
}
