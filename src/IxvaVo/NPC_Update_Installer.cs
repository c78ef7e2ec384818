/*
 * Runs a major update of NPC data one NPC at a time over TCP. Request_And_Install_NPC_Updates runs
 * as a coroutine: it sends one request per NPC ID, then waits frame by frame until Tcp_Listener
 * has installed the answer for that ID before it asks for the next. The two halves share
 * installed_ID and Launcher_Update_Manager's currentUpdate_Target_ID. Set_Default_Values has to
 * run before the coroutine, because it subscribes the listener. The version of the launcher's
 * GameWorld_Dictionaries changes only after every NPC is in.
 */
using System.Collections;
using Dratelin_Network;
using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// Requests each NPC of a major update in turn and installs the identity data the server
    /// answers with, then moves the world to the update's version.
    /// </summary>
    [System.Serializable]
    public class NPC_Update_Installer
    {
        /// <summary>
        /// The public fields become the keys of the JSON request, with npc_id filled per NPC.
        /// </summary>
        [System.Serializable]
        private class NPC_Update_Packet
        {
            public string event_name = "GameClient_GameBook_Message";
            public string request = "npcUpdate";
            public string npc_id = "";
        }

        /// <summary>
        /// Lets UnSubscribe skip the removal when nothing was subscribed or Dratelin_Net is already
        /// gone.
        /// </summary>
        bool isSubscribed;
        string installed_ID;

        public void Set_Default_Values()
        {
            // Each call adds one more subscription, while UnSubscribe removes one.
            Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived += Tcp_Listener;
            isSubscribed = true;
        }

        public void UnSubscribe()
        {
            if (isSubscribed && Dratelin_Net._Script != null)
            {
                Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived -= Tcp_Listener;
            }
            isSubscribed = false;
        }

        public IEnumerator Request_And_Install_NPC_Updates(DratelinNetEvent_TCP e)
        {
            DratelinNet_JSON_Data npcs = e.data()["meta_data"]["npcs"];
            // A missing or empty npcs list skips the loop, and the version is still updated.
            for (int i = 0; npcs != null && i < npcs.Count; i++)
            {
                string npc_id = npcs[i].str;
                // The target is set before the request goes out, so the listener accepts the
                // answer whenever it arrives.
                Launcher_Update_Manager._Script.currentUpdate_Target_ID = npc_id;
                Launcher_Update_Manager._Script.launcherStatus_Text.text = npc_id;
                Dratelin_Net._Script.Emit(new NPC_Update_Packet { npc_id = npc_id });
                // Ends only once Tcp_Listener sets installed_ID to this ID; each yield waits one
                // frame. A repeated ID does not wait, because installed_ID already holds it.
                while (installed_ID != npc_id)
                {
                    yield return null;
                }
            }
            // Runs only after the last NPC is installed.
            Launcher_Update_Manager._Script.gameWorld_Dictionaries.Current_Update_Version = e.data()["meta_data"]["version"].str;
        }

        /// <summary>
        /// Installs the answer for the NPC being updated: a new Entity with its data replaces any
        /// under that ID.
        /// </summary>
        void Tcp_Listener(string event_name, DratelinNetEvent_TCP e)
        {
            // Skips every other event, and callbacks that carry no npc.
            if (event_name != "GameClient_GameBook_Callback" || e.data()["npc"] == null)
            {
                return;
            }
            // The npc value is itself a JSON string, so it is parsed a second time into identity
            // data.
            Entity_Identity_Data identityData = JsonUtility.FromJson<Entity_Identity_Data>(e.data()["npc"].str);
            // Answers for any other ID, late or unrequested, are dropped.
            if (identityData.ID != Launcher_Update_Manager._Script.currentUpdate_Target_ID)
            {
                return;
            }
            // This entity is made with new and is attached to no GameObject. It only holds the
            // data in the dictionary.
            Entity entity = new Entity();
            entity.IdentityData = identityData;
            Launcher_Update_Manager._Script.gameWorld_Dictionaries.GameWorld_NPCEntities_Dictionary[identityData.ID] = entity;
            // Set after the dictionary write, so the waiting coroutine moves on only once the
            // entry exists.
            installed_ID = identityData.ID;
            Debug.Log("Installed NPC update " + identityData.ID);
        }
    }
}
