/*
 * Groups local input packets into batches of four, stamps each batch and sends it over UDP on a
 * fixed tick, and drains two incoming UDP queues. Set_Default_Values must be called first: it
 * creates every queue and starts three async loops that keep running while the GlobalUser
 * reference is non-null. Emit_Unreliably_UserInput fills the batches. Every udp60FPSTICK_RATE ms,
 * Set_Interval_TICK takes the front batch once it holds four, stamps identity, zone, ack and
 * sequence fields, sends it when Connected, and keeps the stamped copy in DeviceUser_Shadow_Plays.
 * Processing a batch sets Pinging and stamps currentPingTime, which CalculateRTT measures from.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using System.Linq;
using Dratelin_Network;
using Dratelin_Network.Utility;
namespace IxvaVo
{



    [System.Serializable]
    public class DratelinNet_GameClient_IO_Manager
    {

       /// <summary>
       /// Assigned in Set_Default_Values. All three loops run only while it is non-null, and
       /// Set_Interval_TICK reads the entity ID and zone numbers through it.
       /// </summary>
       private GlobalUser thisGlobalUser;
        [ReadOnly_Utility] public NeverRageGameClient_FPS client_FPS;
        [ReadOnly_Utility] public bool Pinging;
        [ReadOnly_Utility] public bool PONG;


        /// <summary>
        /// Milliseconds awaited between ticks, set to 200 by Set_Default_Values. It is re-read on
        /// every loop pass, so a change applies from the next wait. Four inputs per 200 ms is the
        /// rate named in the tick's FPS message.
        /// </summary>
        public int udp60FPSTICK_RATE;
        public int TickRate;
        public int udpPingCoolDown;
        public float Required_Stabilized_Game_Unity_Update_FPS_Minimum_Value;
        public float UserDevice_Default_Screen_FPS;



        /// <summary>
        /// Round-trip time in milliseconds, written only by CalculateRTT.
        /// </summary>
        [SerializeField,ReadOnly_Utility]
        private float udpRTT;
   

        /// <summary>
        /// Whether the client is connected to the game net server socket.
        /// </summary>
        private bool connected;

        public bool Connected { get => connected; set => connected = value; }


        /// <summary>
        /// Packet stamp for pinging the network skill trainging server and estimating a packets round trip.
        /// </summary>
        public DateTime currentPingTime;
        /// <summary>
        /// Built in Set_Default_Values; the broadcast loop dequeues and discards its
        /// PkgReveived_Queue one item per pass.
        /// </summary>
        public InComingPacketContainer inComing_UDP_PacketContainer;
        /// <summary>
        /// Set to 11 and used only as the initial capacity of PkgReveived_Queue; a Queue grows past
        /// its initial capacity, so this is not a size limit.
        /// </summary>
        public int defaultSendRecieve_AckSize;






        [ReadOnly_Utility]
        public float coolDownBefore_IncomingPgkContainer_Reset;

        /// <summary>
        /// UDP INPUT PACKET QUEUE
        ///  AND EMIT CONTROLLER
        /// </summary>
        public Queue<DratelinNetEvent_UDP> Network_UDP_Packets_Recieved_Events;
        /// <summary>
        /// Batches of at most four input packets. Emit_Unreliably_UserInput fills them, and
        /// Set_Interval_TICK consumes them from the front once the front batch holds exactly four.
        /// </summary>
        private Queue<DratelinNet_DeviceUser_Inputs> DeviceUser_Input_Udp_Send_Queue;
        /// <summary>
        /// Receives the stamped copy of each processed batch; this class only appends to it.
        /// </summary>
        public Queue<DratelinNet_DeviceUser_Inputs> DeviceUser_Shadow_Plays;
        private Dictionary<string, DratelinNet_UDP_GlobalUserInput_Packet> Udp_Send_History_Dictionary;

  



        /// <summary>
        /// Copied into every stamped packet as AckNo; Set_Interval_TICK raises it from 0 to 1
        /// before the first batch and otherwise leaves it unchanged.
        /// </summary>
        [ReadOnly_Utility]
        public int sendQueue_AckSequenceNumber;

        /// <summary>
        /// Per-batch position counter, reset to 0 for each batch, so the four packets of a batch
        /// carry SeqNo 0, 1, 2 and 3; PkgSize holds that batch's packet count.
        /// </summary>
        private float SeqNo;
        private int PkgSize;

        /// <summary>
        /// These hold the three loops started at the end of Set_Default_Values; each finishes when
        /// thisGlobalUser becomes null or after it logs an exception.
        /// </summary>
        public Task Handle_Incoming_NetWorkServer_Input_SnapShot;
        public Task Broadcast_NetWorkServer_SnapShots_Locally;
        public Task Handle_Device_User_System_Inputs;


        /// <summary>
        /// Must run before anything else uses this object. The order matters: the user and every
        /// queue are assigned before the loops start, because an async method runs synchronously up
        /// to its first await, and the snapshot loop reads its queue before awaiting. A null user
        /// would end the loops at once, and a null queue would throw inside them.
        /// </summary>
        public void Set_Default_Values(bool isOnline, GlobalUser user)
        {
            

            Connected = isOnline;
            thisGlobalUser = user;

           
            DeviceUser_Input_Udp_Send_Queue = new Queue<DratelinNet_DeviceUser_Inputs>();

            DeviceUser_Shadow_Plays = new Queue<DratelinNet_DeviceUser_Inputs>();

            defaultSendRecieve_AckSize = 11;
            sendQueue_AckSequenceNumber = 0;




            Udp_Send_History_Dictionary = new Dictionary<string, DratelinNet_UDP_GlobalUserInput_Packet>();
         
            inComing_UDP_PacketContainer = new InComingPacketContainer
            {


                PkgReveived_Queue = new Queue<DratelinNetEvent_UDP>(defaultSendRecieve_AckSize),
                received_Ack = new Queue<DratelinNetEvent_UDP>()
            };

            Network_UDP_Packets_Recieved_Events = new Queue<DratelinNetEvent_UDP>();
            udp60FPSTICK_RATE = 200;
            udpPingCoolDown = 0;
            TickRate= 0;
            client_FPS = NeverRageGameClient_FPS.SixtyFPS;
            coolDownBefore_IncomingPgkContainer_Reset= 0f;
            Handle_Incoming_NetWorkServer_Input_SnapShot = Set_Interval_Handle_SnapShot();
            Broadcast_NetWorkServer_SnapShots_Locally = Set_Interval_Broadcast_NetWorkServer_SnapShot_Packets_Locally();

            Handle_Device_User_System_Inputs = Set_Interval_Handle_Device_User_System_Inputs();
        }



    


        /// <summary>
        /// Tick driver that repeatedly waits udp60FPSTICK_RATE ms and then runs one tick while the
        /// user is referenced. Set_Interval_TICK catches its own exceptions, so this catch mainly
        /// sees Task.Delay failures, such as a negative delay other than -1, and any of them ends
        /// the loop.
        /// </summary>
        async Task Set_Interval_Handle_Device_User_System_Inputs()
        {

            try
            {


                while (thisGlobalUser != null)
                {



                    await Task.Delay(udp60FPSTICK_RATE);

                    Set_Interval_TICK();

                }

                // Reached only after thisGlobalUser becomes null.
                await Task.Yield();


            }
            catch (Exception e)
            {

                Debug.Log(e.Message);
            }
        }


        /// <summary>
        /// One send step, which processes only a front batch holding exactly four packets. That
        /// batch is dequeued before the Pinging check, so while a ping is outstanding it is
        /// discarded unsent. A processed batch is stamped, sent if Connected, stored in
        /// DeviceUser_Shadow_Plays, and then Pinging is set.
        /// </summary>
        private void Set_Interval_TICK()
        {
            try
            {
                // Peek on an empty queue throws InvalidOperationException, which the catch below
                // logs, so a tick with no pending batch logs that message instead of the FPS
                // message.
                if (DeviceUser_Input_Udp_Send_Queue.Peek().inputs.Count == 4)
                {



                    DratelinNet_DeviceUser_Inputs firstDeviceInputEmitPackets = DeviceUser_Input_Udp_Send_Queue.Dequeue();

                    // This method never clears Pinging, so after the first processed batch every
                    // later full batch is dropped here until Pinging is reset to false.
                    if (Pinging)
                    {
                        return;
                    }




                    DratelinNet_DeviceUser_Inputs stampedInputs = new DratelinNet_DeviceUser_Inputs { inputs = new Queue<DratelinNet_UDP_GlobalUserInput_Packet>() };



                    // Keeps AckNo at least 1: the first tick moves it from 0 to 1.
                    if (sendQueue_AckSequenceNumber == 0)
                    {
                        sendQueue_AckSequenceNumber++;

                    }


                    // Captured before the loop because each Dequeue shrinks inputs.Count; the loop
                    // runs PkgSize times, which is 4 whenever this point is reached.
                    PkgSize = firstDeviceInputEmitPackets.inputs.Count;

                    SeqNo = 0;
                    for (int i = PkgSize; i > 0; i--)
                    {

                        DratelinNet_UDP_GlobalUserInput_Packet tempGlobalUserInput_PacketCache = firstDeviceInputEmitPackets.inputs.Dequeue();

                        // Stamping needs _Entity, its Character location and a non-empty abilities
                        // array. A null anywhere here throws, the catch logs it, and packets
                        // already dequeued from this batch are not retried.
                        tempGlobalUserInput_PacketCache._id = thisGlobalUser._Entity.IdentityData.ID;
                        tempGlobalUserInput_PacketCache.event_name = "GlobalUserInput";
                        tempGlobalUserInput_PacketCache.data_type = "GloabalUserMovement";
                        tempGlobalUserInput_PacketCache.ZNo = thisGlobalUser._Entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.Zone_Number;
                        tempGlobalUserInput_PacketCache.SNo = thisGlobalUser._Entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.Zone_Section_Number;
                        tempGlobalUserInput_PacketCache.AckNo = sendQueue_AckSequenceNumber;
                        tempGlobalUserInput_PacketCache.abilities[0] = 1;
                        tempGlobalUserInput_PacketCache.SeqNo = SeqNo;
                        tempGlobalUserInput_PacketCache.PkgSz = PkgSize;


                        // When offline, packets are still stamped; only the Send is skipped.
                        if (Connected)
                        {
                            Dratelin_Net._Script.udpComponnet.Send(tempGlobalUserInput_PacketCache);
                            Debug.Log(tempGlobalUserInput_PacketCache.SeqNo);

                        }




                        // Every stamped packet is also kept in stampedInputs for the shadow play
                        // queue, whether or not it was sent.
                        stampedInputs.inputs.Enqueue(tempGlobalUserInput_PacketCache);
                        SeqNo++;



                    }


                    // Reached only after the loop dequeued every packet, so the batch is always
                    // empty here and the stamped batch is always queued.
                    if (firstDeviceInputEmitPackets.inputs.Count == 0)
                    {


                        thisGlobalUser.Write("Network Manager Ticked!");

                        DeviceUser_Shadow_Plays.Enqueue(stampedInputs);


                    }

                    // Pinging is false whenever execution gets here, so each processed batch
                    // starts a new ping timed from currentPingTime.
                    if (!Pinging)
                    {

                        Pinging = true;
                        currentPingTime = DateTime.Now;

                    }
                }
                else
                {
                    // The front batch holds fewer than four inputs; since
                    // Emit_Unreliably_UserInput caps batches at four, fewer than four inputs have
                    // arrived for it so far.
                    Debug.Log("Error, the User doesnt meet the FPS requirement to generate 4 input in 200 ms");
                }


            }
            catch (Exception e)
            {

                Debug.Log(e.Message);

            }




        }


        /// <summary>
        /// Empties the Network_UDP_Packets_Recieved_Events queue
        /// while the global user is referenced, logging the
        /// sequence number of each received packet.
        /// </summary>
        /// <returns></returns>
        public async Task Set_Interval_Handle_SnapShot()
        {
         

            try
            {


                // A missing user only logs; the while condition then fails at once and the task
                // completes.
                if (thisGlobalUser == null)
                {

                    Debug.LogError("Global User is not referenced-for callbacks after data is handled");

                }

                while (thisGlobalUser != null)
                {
                    
                   


                    // At most one event is taken per pass, and each pass waits at least 1 ms, so a
                    // burst of events is drained over several passes.
                    if (Network_UDP_Packets_Recieved_Events.Count > 0)
                    {

                        // The catch sits outside the loop, so any exception raised while reading
                        // SeqNo ends this loop for good.
                        Debug.Log(Network_UDP_Packets_Recieved_Events.Dequeue().data()["SeqNo"].f);
                    }



                    await Task.Delay(1);
                }

            }catch (Exception e) {

                Debug.Log(e.Message);

            }
        }




        /// <summary>
        /// Milliseconds between the ping stamp and now: if currentPingTime was set 85 ms earlier,
        /// udpRTT becomes 85. Pinging is not cleared here. Before any ping, currentPingTime is
        /// default(DateTime), which gives a very large value.
        /// </summary>
        public void CalculateRTT()
        {
        
                udpRTT = (float)DateTime.Now.Subtract(currentPingTime).TotalMilliseconds;





        }
        /// <summary>
        /// Empties the received packet queue of the incoming
        /// UDP packet container while the global user is referenced.
        /// </summary>
        /// <returns>Task</returns>
        private async Task Set_Interval_Broadcast_NetWorkServer_SnapShot_Packets_Locally()
        {

            try
            {

                if (thisGlobalUser == null)
                {

                    Debug.LogError("Global User is NOT referenced-for broadcasting data");

                }

                while (thisGlobalUser != null)
                {


                    // Received packets are only dequeued and dropped here, one per pass.
                    if (inComing_UDP_PacketContainer.PkgReveived_Queue.Count > 0) { 
                    inComing_UDP_PacketContainer.PkgReveived_Queue.Dequeue();
                    }

                    

                    await Task.Delay(1);
                }

            }
            catch (Exception e)
            {

                Debug.Log(e.Message);
            }



        }

        /// <summary>
        /// This function is called locally to allow input 
        ///  to be sent via udp, 4 of these udps are sent at a user sided rate
        ///  this funciton adds the temporary packet cache too udp send queues 
        ///  which is used when deciding its rate.
        /// </summary>
        /// <param name="packetClass"></param>
        public void Emit_Unreliably_UserInput(DratelinNet_UDP_GlobalUserInput_Packet packetClass)
        {

            // Fast path: the front batch still has room, so the packet joins it even if later
            // batches exist.
            if (DeviceUser_Input_Udp_Send_Queue.Count > 0 && DeviceUser_Input_Udp_Send_Queue.Peek().inputs.Count < 4)
            {



                DeviceUser_Input_Udp_Send_Queue.Peek().inputs.Enqueue(packetClass);



            }
            else
            {

                bool IsSaved = false;


                // A fresh batch is appended when there is none or the last is full. Batches sized
                // [4,4] gain an empty third batch; [4,2] do not, and the packet goes into the
                // second.
                if (DeviceUser_Input_Udp_Send_Queue.Count == 0||  DeviceUser_Input_Udp_Send_Queue.Last().inputs.Count == 4)
                {

                    DratelinNet_DeviceUser_Inputs deviceInputEmitPackets = new DratelinNet_DeviceUser_Inputs();

                    deviceInputEmitPackets.inputs = new Queue<DratelinNet_UDP_GlobalUserInput_Packet>();

                    DeviceUser_Input_Udp_Send_Queue.Enqueue(deviceInputEmitPackets);

                }

                if (DeviceUser_Input_Udp_Send_Queue.Count > 0)
                {


                    // IsSaved blocks further placements, while the loop still visits the remaining
                    // batches without changing them.
                    foreach (DratelinNet_DeviceUser_Inputs item in DeviceUser_Input_Udp_Send_Queue)
                    {

                        if (!IsSaved)
                        {

                            // Full batches are passed over; the packet goes into the first one with room.
                            if (item.inputs.Count >= 4)
                            {
                                continue;
                            }





                            item.inputs.Enqueue(packetClass);




                            IsSaved = true;
                        }

                    }


                }


            }



        }








    }


}
