/*
 * Quest step tracking and book data. Task_KeyCode_Listener marks action keys done as they are
 * pressed and reports completion once every key is done; Reset_Keys_Completion_Status_InArray
 * clears the marks for reuse. GameBook stores chapters and a quest giver ID chosen from a chapter
 * ID, and its Update logs once that ID is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace IxvaVo.GameContent
{


    [Serializable]
    public struct Task_KeyCode_Listener
    {

        public TaskActionKey[] taskActionKeys;
        public int isPasscodeArray;
        /// <summary>
        /// Every entry whose key matches is marked, so duplicate keys complete together. It returns
        /// task_completed only on the press that marks the last key. With keys W and A, pressing W
        /// gives incomplete, A gives completed, and A again gives incomplete. When isPasscodeArray
        /// equals 1, nothing is ever marked.
        /// </summary>
        public string KeyCheck(string key)
        {


            for (int i = 0; i < taskActionKeys.Length; i++)
            {

                if (key == taskActionKeys[i].keyToBePressed && isPasscodeArray != 1)
                {

                    if (taskActionKeys[i].isDone == 0)
                    {
                        taskActionKeys[i].isDone = 1;

                        int total_TasksCompleted = 0;

                        foreach (var step in taskActionKeys)
                        {
                            if (step.isDone == 1)
                            {

                                total_TasksCompleted++;
                            }
                        }


                        if (total_TasksCompleted == taskActionKeys.Length)
                        {
                            return "task_completed";
                        }
                    }

                    



                }

            }

            return "task_incomplete";
        }

        public void Reset_Keys_Completion_Status_InArray()
        {

            for (int i = 0; i < taskActionKeys.Length; i++)
            {

                taskActionKeys[i].isDone = 0;


            }
        }

    }




    [Serializable]
    public struct GameBook
    {

        [Tooltip("Just Dev Note")]
        public List<Chapter> Chapters;

        string QuestGiverNPCID;

        /// <summary>
        /// Only chapter 1.1 sets a quest giver; any other ID leaves the current value unchanged.
        /// </summary>
        public void Get_Chapter_NPC_Name_ID(string ID)
        {

            if (ID == "1.1")
            {
                QuestGiverNPCID = "Deva";
            }
        }

        public void Update()
        {
            
            // Only once a quest giver is set; it is null until then.
            if(!string.IsNullOrEmpty(QuestGiverNPCID) && GameWorld._Script != null && GameWorld._Script.spawnManager != null)
            {

                Debug.Log(QuestGiverNPCID + "Ready to give quest");


            }
        }


    }
}
