/*
 * Tests of the online start and of the message path from the TCP socket to event handlers. The
 * first test edits the login entity's saved location before any frame runs, then checks that the
 * spawned user takes it. The second checks that a malformed line is dropped with a log entry and
 * that handlers run on the thread that steps the frames.
 */
using System.Linq;
using System.Threading;
using Dratelin_Network;
using IxvaVo;
using Xunit;

public class Network_Tests
{
    [Fact]
    public void The_signed_in_user_spawns_online_and_tells_the_server()
    {
        using var server = new Loopback_Server();
        using var fixture = new Scene_Fixture(server.Settings());
        // A ref local on the struct field, so these writes change the stored location in place
        // rather than a copy.
        ref ENTITY_LOCATION location = ref fixture.scene.login._Entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION;
        location.position.x = 7;
        location.position.z = 9;
        location.rotation.y = 180;

        Assert.True(fixture.Until(() => server.tcpLines.Contains("{\"event_name\":\"Spawn_Server_User\"}")));
        GlobalUser user = fixture.scene.worldData.GameWorld_UsersEntities_Dictionary["u1"].thisGlobalUser;
        Assert.Equal("Alice", user.name);
        // The spawned user shares the very identity object of the login entity.
        Assert.Same(fixture.scene.login._Entity.IdentityData, user._Entity.IdentityData);
        Assert.Equal("(7.00, 0.00, 9.00)", user.transform.position.ToString());
        Assert.Equal(180, user.transform.eulerAngles.y, 3);
        Assert.True(user.isDeviceUser && user.isConnected && user._Network_Manager.Connected);
        Assert.True(user._Entity.IdentityData.User_Status.is_ONLINE);
    }

    [Fact]
    public void A_server_message_reaches_its_handler_on_the_loop_thread()
    {
        using var server = new Loopback_Server();
        using var fixture = new Scene_Fixture(server.Settings());
        fixture.Frames(1);
        string received = null;
        int handlerThread = 0;
        // The handler is added after one frame, once the TCP component exists.
        Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived += (event_name, e) =>
        {
            // A key absent from the message data gives null, so the text ends with "True".
            received = $"{event_name} {e.data()["x"].f} {e.data()["list"][1].str} {e.data()["missing"] == null}";
            handlerThread = Thread.CurrentThread.ManagedThreadId;
        };

        // The malformed line goes first, to show it is logged and dropped without stopping the
        // valid message after it.
        server.Send("not a message");
        server.Send("{\"event_name\":\"Test_Message\",\"x\":2.5,\"list\":[\"a\",\"b\"]}");

        Assert.True(fixture.Until(() => received != null));
        Assert.Equal("Test_Message 2.5 b True", received);
        // Equal thread IDs show the handler ran on the test thread, the one stepping frames inside
        // Until.
        Assert.Equal(Thread.CurrentThread.ManagedThreadId, handlerThread);
        Assert.Contains("dropped a text that is not a message", fixture.Log);
    }
}
