/*
 * Tests of the launch conversation with the game server and of NPC data kept between launches. The
 * server tests wait for the compareGameVersion request, then send callback lines and watch which
 * requests come back and when the current version changes. The persistence test runs two fixtures
 * against one temporary prefs file, one after the other.
 */
using System;
using System.IO;
using IxvaVo;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class Launcher_Tests
{
    /// <summary>
    /// Builds a callback line whose npc field is the JsonUtility JSON of an NPC identity with the
    /// given ID and name.
    /// </summary>
    static string Npc_Answer(string id, string name) =>
        "{\"event_name\":\"GameClient_GameBook_Callback\",\"npc\":" + JsonUtility.ToJson(new Entity_Identity_Data { ID = id, NAME = name, TYPE = "NPC" }) + "}";

    [Fact]
    public void The_launch_asks_the_server_to_compare_the_game_version()
    {
        using var server = new Loopback_Server();
        using var fixture = new Scene_Fixture(server.Settings());
        // Waits until the game has asked for compareGameVersion, sending version 1.0 with an empty
        // patch list.
        Assert.True(fixture.Until(() => server.Request("compareGameVersion") != null));

        JObject packet = server.Request("compareGameVersion");
        Assert.Equal(("GameClient_GameBook_Message", "1.0", "[]"), ((string)packet["event_name"], (string)packet["game_version"], packet["patches"].ToString()));
        Assert.Equal("1.0", fixture.scene.worldData.gameUpdates["1.0"].Version);
    }

    [Fact]
    public void A_major_update_installs_each_listed_NPC_in_turn_then_the_version()
    {
        using var server = new Loopback_Server();
        using var fixture = new Scene_Fixture(server.Settings());
        fixture.Until(() => server.Request("compareGameVersion") != null);
        // Three callbacks follow: a patch, one with no meta_data, and a major update that lists
        // two NPCs.
        server.Send("{\"event_name\":\"GameClient_GameBook_Callback\",\"meta_data\":{\"updateType\":\"patch\",\"version\":\"1.1\"}}");
        server.Send("{\"event_name\":\"GameClient_GameBook_Callback\"}");
        server.Send("{\"event_name\":\"GameClient_GameBook_Callback\",\"meta_data\":{\"updateType\":\"major\",\"version\":\"1.1\",\"npcs\":[\"npc_1\",\"npc_2\"]}}");
        // By this point the game has sent three lines in all, one of them the npcUpdate for the
        // first listed NPC. That NPC's ID is shown on the play button.
        Assert.True(fixture.Until(() => server.tcpLines.Count == 3));
        Assert.Contains("Start ienum for patch", fixture.Log);
        Assert.True(fixture.scene.login.PlayButton_.activeSelf);
        Assert.Equal("npc_1", (string)server.Request("npcUpdate")["npc_id"]);
        Assert.Equal("npc_1", fixture.scene.login.PlayButton_.GetComponentInChildren<UnityEngine.UI.Text>().text);

        // The npc_2 answer arrives before it is asked for. Only the npc_1 answer moves the update
        // on, giving a fourth line while the version stays 1.0.
        server.Send(Npc_Answer("npc_2", "Early"));
        server.Send(Npc_Answer("npc_1", "Deva"));
        Assert.True(fixture.Until(() => server.tcpLines.Count == 4));
        Assert.Equal("1.0", fixture.scene.worldData.Current_Update_Version);
        // Answering the last listed NPC installs version 1.1.
        server.Send(Npc_Answer("npc_2", "Kaan"));
        Assert.True(fixture.Until(() => fixture.scene.worldData.Current_Update_Version == "1.1"));

        var npcs = fixture.scene.worldData.GameWorld_NPCEntities_Dictionary;
        // npc_2 ends up as "Kaan", not "Early", so the answer sent out of turn was not kept.
        Assert.Equal(("Deva", "Kaan"), (npcs["npc_1"].IdentityData.NAME, npcs["npc_2"].IdentityData.NAME));
    }

    [Fact]
    public void NPCs_saved_on_quit_are_restored_at_the_next_launch()
    {
        // A unique temporary prefs path is shared by both launches and deleted at the end.
        string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        using (var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1 }, prefs))
        {
            fixture.Frames(2);
            fixture.scene.worldData.Current_Update_Version = "1.1";
            // These values exist only in memory until the first fixture is disposed at the end of
            // this block.
            fixture.scene.worldData.GameWorld_NPCEntities_Dictionary["npc_1"] = new Entity { IdentityData = new Entity_Identity_Data { ID = "npc_1", NAME = "Deva", TYPE = "NPC" } };
        }
        using (var fixture = new Scene_Fixture(new Scene_Settings { tcpPort = 1 }, prefs))
        {
            // An entry placed before the first frames must be replaced by the saved "Deva", and
            // the saved version must come back too.
            fixture.scene.worldData.GameWorld_NPCEntities_Dictionary["npc_1"] = new Entity { IdentityData = new Entity_Identity_Data { ID = "npc_1", NAME = "Live" } };
            fixture.Frames(2);
            Assert.Equal("Deva", fixture.scene.worldData.GameWorld_NPCEntities_Dictionary["npc_1"].IdentityData.NAME);
            Assert.Equal("1.1", fixture.scene.worldData.Current_Update_Version);
        }
        File.Delete(prefs);
    }
}
