/*
 * Tests of other players arriving and leaving through server messages, and of UDP snapshots that
 * move them. Helpers build Spawn_User and Disconnect lines, look users up by ID, and sign in the
 * device user u1 first. A disconnected player's object is kept in a pool rather than destroyed. A
 * later spawn, for the same or another ID, reuses it, and snapshots for an ID that has left must
 * not move it.
 */
using IxvaVo;
using UnityEngine;
using Xunit;

public class Other_Players_Tests
{
    /// <summary>
    /// Builds a Spawn_User line at (x, 0, z) with yaw 90.
    /// </summary>
    static string Spawn(string id, string name, float x, float z) =>
        "{\"event_name\":\"Spawn_User\",\"Entity_id\":\"" + id + "\",\"Entity_USER_ACCOUNT_NAME\":\"" + name + "\",\"Entity_BODY_LOCATION\":{\"POSITION\":{\"x\":" + x + ",\"y\":0,\"z\":" + z + "},\"ROTATION\":{\"x\":0,\"y\":90,\"z\":0}}}";

    static string Disconnect(string id) => "{\"event_name\":\"Disconnect_GlobalUser\",\"Entity_id\":\"" + id + "\"}";

    /// <summary>
    /// Returns null when no entity has that ID.
    /// </summary>
    static GlobalUser User(Scene_Fixture fixture, string id) =>
        fixture.scene.worldData.GameWorld_UsersEntities_Dictionary.TryGetValue(id, out Entity entity) ? entity.thisGlobalUser : null;

    /// <summary>
    /// The caller must dispose the returned fixture, as the using declarations do.
    /// </summary>
    static Scene_Fixture Signed_In(Loopback_Server server)
    {
        var fixture = new Scene_Fixture(server.Settings());
        Assert.True(fixture.Until(() => User(fixture, "u1") != null));
        return fixture;
    }

    static GlobalUser Join_Bob_And_Carol(Loopback_Server server, Scene_Fixture fixture)
    {
        server.Send(Spawn("u2", "Bob", 1, 2));
        server.Send(Spawn("u3", "Carol", 5, 5));
        // Also waits for a game datagram, so the server knows where to send snapshots.
        Assert.True(fixture.Until(() => User(fixture, "u3") != null && server.Heard_Udp));
        return User(fixture, "u2");
    }

    [Fact]
    public void Players_join_leave_to_the_pool_and_rejoin_with_the_pooled_object()
    {
        using var server = new Loopback_Server();
        using Scene_Fixture fixture = Signed_In(server);
        GlobalUser bob = Join_Bob_And_Carol(server, fixture);
        // Bob is a remote player, so he is not the device user, yet his spawn is complete.
        Assert.Equal(("Bob", "(1.00, 0.00, 2.00)", false, true), (bob.name, bob.transform.position.ToString(), bob.isDeviceUser, bob.isSpawn_Completed));
        Assert.Equal(90, bob.transform.eulerAngles.y, 3);

        // Disconnecting removes Bob from the dictionary, deactivates his object, parents it under
        // the spawner and stops its network updates.
        server.Send(Disconnect("u2"));
        Assert.True(fixture.Until(() => User(fixture, "u2") == null));
        Assert.False(bob.gameObject.activeSelf);
        Assert.Same(fixture.scene.world.spawnManager.user_Spawner_Handler.transform, bob.transform.parent);
        Assert.True(bob._Entity._Network_Listener.stopUpdating);

        server.Send(Spawn("u2", "Bob", 4, 4));
        Assert.True(fixture.Until(() => User(fixture, "u2") != null));
        // The rejoining u2 gets the same pooled object back, moved to the new position, active
        // again and updating.
        Assert.Same(bob, User(fixture, "u2"));
        Assert.Equal(("(4.00, 0.00, 4.00)", true, true, false), (bob.transform.position.ToString(), bob.gameObject.activeInHierarchy, bob.isSpawn_Completed, bob._Entity._Network_Listener.stopUpdating));
    }

    [Fact]
    public void An_unknown_disconnect_and_a_repeated_spawn_change_nothing()
    {
        using var server = new Loopback_Server();
        using Scene_Fixture fixture = Signed_In(server);
        server.Send(Spawn("u2", "Bob", 1, 2));
        Assert.True(fixture.Until(() => User(fixture, "u2") != null));
        GlobalUser pooled = User(fixture, "u2");
        server.Send(Disconnect("u2"));
        // A repeated disconnect for u2 and one for the unknown u9 must be ignored.
        server.Send(Disconnect("u2"));
        server.Send(Disconnect("u9"));
        // A spawn for the already present u1 keeps its earlier position of (2, 0, 3) rather than
        // (3, 0, 3).
        server.Send(Spawn("u1", "Alice", 3, 3));
        server.Send(Spawn("u3", "Carol", 5, 5));
        Assert.True(fixture.Until(() => User(fixture, "u3") != null));

        Assert.Equal(2, fixture.scene.worldData.GameWorld_UsersEntities_Dictionary.Count);
        Assert.Equal("(2.00, 0.00, 3.00)", User(fixture, "u1").transform.position.ToString());
        Assert.Equal("Carol", User(fixture, "u3").name);
        // Carol takes the object Bob left in the pool, which leaves the pool empty and the
        // dictionary holding only u1 and u3.
        Assert.Same(pooled, User(fixture, "u3"));
        Assert.Empty(fixture.scene.spawnableObjects.globalUserPrefab_SpawnPool);
    }

    [Fact]
    public void A_snapshot_moves_the_named_player_only_and_not_once_pooled()
    {
        using var server = new Loopback_Server();
        using Scene_Fixture fixture = Signed_In(server);
        GlobalUser bob = Join_Bob_And_Carol(server, fixture);

        // The snapshot moves only u2 and sets its yaw to 180. Its SeqNo, 57, is then logged on a
        // line of its own.
        server.Send_Udp("{\"event_name\":\"SnapShot\",\"_id\":\"u2\",\"SeqNo\":57,\"pos\":[1,0,3],\"rot\":[0,180,0]}");
        Assert.True(fixture.Until(() => bob.transform.position.z == 3));
        Assert.Equal(180, bob.transform.eulerAngles.y, 3);
        Assert.Equal("(5.00, 0.00, 5.00)", User(fixture, "u3").transform.position.ToString());
        Assert.True(fixture.Until(() => fixture.Log.Contains("\n57\n")));

        server.Send(Disconnect("u2"));
        Assert.True(fixture.Until(() => User(fixture, "u2") == null));
        Vector3 pooledAt = bob.transform.position;
        server.Send_Udp("{\"event_name\":\"SnapShot\",\"_id\":\"u2\",\"SeqNo\":58,\"pos\":[9,0,9],\"rot\":[0,0,0]}");
        // The u3 snapshot is sent after the u2 one. Waiting for u3 to move gives the u2 snapshot
        // its chance to apply, and the pooled object must still stand where it was.
        server.Send_Udp("{\"event_name\":\"SnapShot\",\"_id\":\"u3\",\"SeqNo\":59,\"pos\":[6,0,6],\"rot\":[0,0,0]}");
        Assert.True(fixture.Until(() => User(fixture, "u3").transform.position.x == 6));
        Assert.Equal(pooledAt.ToString(), bob.transform.position.ToString());
    }

    [Fact]
    public void The_quest_snapshot_sets_the_quest_and_readies_its_giver()
    {
        using var server = new Loopback_Server();
        using Scene_Fixture fixture = Signed_In(server);
        // A quest ID of 2.1 and a snapshot with no quest ID must change nothing. The test waits
        // until the second one is logged, then runs five more frames.
        server.Send("{\"event_name\":\"tcpSnapShot\",\"_questID\":\"2.1\"}");
        server.Send("{\"event_name\":\"tcpSnapShot\"}");
        Assert.True(fixture.Until(() => fixture.Log.Contains("{\"event_name\":\"tcpSnapShot\"}")));
        fixture.Frames(5);
        Assert.Null(Zone1Manager._Script.currentQuestID);
        Assert.DoesNotContain("Ready to give quest", fixture.Log);

        server.Send("{\"event_name\":\"tcpSnapShot\",\"_questID\":\"1.1\"}");
        // Quest 1.1 sets the current quest and logs that its giver, Deva, is ready.
        Assert.True(fixture.Until(() => fixture.Log.Contains("DevaReady to give quest")));
        Assert.Equal("1.1", Zone1Manager._Script.currentQuestID);
    }
}
