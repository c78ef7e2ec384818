/*
 * Tests of an offline start. Port 1 is given as the TCP port, and the log must show exactly once
 * that the server cannot be reached. The device user must spawn as "Offline_Player", a Barbarian
 * at the spawn point with yaw 90, with the HUD and camera wired. It must walk the usual 4.5 units
 * in sixty W frames whether the login ID is null or empty.
 */
using IxvaVo;
using UnityEngine;
using Xunit;

public class World_Start_Tests
{
    [Fact]
    public void The_world_starts_offline_with_the_device_user_at_the_spawn_point()
    {
        using var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1 });
        fixture.Frames(2);

        // Single also asserts that the offline start creates no other user.
        Entity entity = Assert.Single(fixture.scene.worldData.GameWorld_UsersEntities_Dictionary).Value;
        GlobalUser user = entity.thisGlobalUser;
        Assert.Equal("Offline_Player", entity.IdentityData.ID);
        Assert.Equal("Offline_Player", user.name);
        Assert.True(user.isDeviceUser && user.isSpawn_Completed);
        Assert.Equal(fixture.scene.spawnPoint.position.ToString(), user.transform.position.ToString());
        Assert.Equal(90, user.transform.eulerAngles.y, 3);
        Assert.Equal(GameClassName.Barbarian, entity.IdentityData.Character.Identity.CLASS);
        Assert.True(fixture.scene.hud.activeSelf);
        Assert.NotNull(user.GetComponentInChildren<NetworkCamera>().thisGlobalUser);
        // The "." in the pattern matches any apostrophe, and Single demands exactly one such log
        // entry.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(fixture.Log, "can.t be reached"));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("")]
    public void Holding_W_walks_offline_with_or_without_a_signed_out_login(string userID)
    {
        // Both a null and an empty user ID must fall back to the offline user, even with a name
        // set.
        using var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1, userID = userID, userName = "Alice" });
        fixture.Frames(2);
        GlobalUser user = Assert.Single(fixture.scene.worldData.GameWorld_UsersEntities_Dictionary).Value.thisGlobalUser;
        fixture.Frames(60, KeyCode.W);
        Assert.True(user.isDeviceUser);
        Assert.Equal(4.5, user.transform.position.z, 3);
    }
}
