using Dratelin_Network.Utility;
using System;
using UnityEngine;
using UnityEngine.AI;

namespace IxvaVo
{
    /// <summary>
    /// Timed rage cast that moves through phases by a counter stepped in Update.
    /// </summary>
    [Serializable]
    public struct Ability_Rage : iAbility_Action
    {
        public bool is_Action_Creator_Timeline_Checked;
        public bool is_Ability_Action_Triggered;      // Set to true when the casting animation has been triggered
        public bool is_Ability_Action_Winding_Up;     // Set to true at the time where equipment meant to be used is resolved(if any) and it is in proper place
        public bool is_Ability_Action_Executing;     // Set to true when a perticular action has began. atthe time of the tell in the game.
        public bool is_Following_Through_Ability_Action_Execution;   // Set to true when part of the executing action has been resolved. so the bad guy might get hit or the good guy get a little heal, at this point the function collider gets enabled.
        public bool is_Ability_Action_Execution_Winding_Down;      // Set to true when the on field function wind down. this is the last phase of the animation
        public bool is_Evaluating_Ability_Result;     // Set to true when evaluating the results and deciding if the cast actually Succeded incases where the effect is not guaranteed on animation end.

        public iAbility_Action_Name Name;
        public GameClassName caster_classname;

        public Animator caster_animator;

        /// <summary>
        /// Counts up by 50 per Update call while casting, from 0 to past animation_Default_Length.
        /// </summary>
        [Tooltip("the state of the animation as it is being played/casted")]public int animation_castDuration;
        [Tooltip("The normal length of the animation-Normally 1f.")]
        public int animation_Default_Length;
        public bool isCasting;
        public float coolDownDuration;
        public bool isBlocked;
        public string DeviceUserID;

        public void Set_Default_Values(Animator Caster_Animator, GameClassName Caster_ClassName)
        {
            Name = iAbility_Action_Name.Rage;
            caster_animator = Caster_Animator;
            caster_classname = Caster_ClassName;
            // Counter units, not seconds: 1000 at 50 per step makes about 20 calls for the phase
            // windows below.
            animation_Default_Length = 1000;
        }
        public iAbility_Action_Name Get_Name()
        {
            return Name;
        }

        /// <summary>
        /// Ignored while a cast is running; only a Barbarian caster starts one.
        /// </summary>
        public void Cast()
        {
            if (isCasting)
            {
                Debug.Log("on cool down=>" + Time.time);
                return;
            }
            if (caster_classname == GameClassName.Barbarian)
            {
                // Starts only when the counter is below the length, so a counter left past it
                // after an early stop blocks casting until it is reset.
                if (animation_Default_Length > animation_castDuration)
                {
                    // A paused animator is resumed so the cast animation plays.
                    if (caster_animator.speed == 0)
                    {
                        caster_animator.speed = 1;
                    }
                    animation_castDuration = 0;
                    isCasting = true;
                }

            }
        }

        /// <summary>
        /// Ability_Rage is a struct, so this must run on the stored field, not a copy, or the
        /// counter never advances.
        /// </summary>
        public void Update()
        {
            if (isCasting)
            {
                if (animation_castDuration < animation_Default_Length)
                {
                    //Conditonally check that there is a state set up.
                    Check_Action_Creator_Timeline_();

                    // Phase windows, in counter units: 200 to 300 trigger, 300 to 600 wind up, 600
                    // to 800 execute, 800 to 900 follow through.
                    if (animation_castDuration >= 200 && animation_castDuration < 300)
                    {
                        Trigger_Ability_Action_Preview();
                    }
                    //the following does as it says on the tin.
                    if (animation_castDuration >= 300 && animation_castDuration < 600)
                    {
                        Wind_Up_Ability_Action_Preview();
                    }
                    if (animation_castDuration >= 600 && animation_castDuration < 800)
                    {
                        Execute_Ability_Action_Preview();
                    }
                    if (animation_castDuration >= 800 && animation_castDuration < 900)
                    {
                        Follow_Through_Ability_Action_Execution_Preview();
                    }

                    // Strict > 900, so at exactly 900 no phase runs.
                    if (animation_castDuration > 900 && animation_castDuration < 1000)
                    {
                        Wind_Down_Ability_Action_Execution_Preview();
                    }
                }
                // Strict >, so the result is evaluated at 1050, one step after the length is
                // reached, and that resets the counter before the += 50.
                if (animation_castDuration > animation_Default_Length)
                {
                    Evaluate_Ability_Action_Execution_Preview_Result();
                }
                // After evaluation this leaves the counter at 50, not 0, but isCasting is false so
                // it stops there.
                animation_castDuration += 50;
            }
        }

        public void Check_Action_Creator_Timeline_()
        {
            if (animation_castDuration < 200)
            {
                Debug.Log($"T"+ $"Rage Casting  {animation_castDuration} started castDuration {animation_Default_Length}");
            }
        }

        public void Trigger_Ability_Action_Preview()
        {
            Debug.Log("T" + $"Rage Casting Trigger anim {animation_castDuration} started castDuration {animation_Default_Length}");
        }

        public void Wind_Up_Ability_Action_Preview()
        {
            Debug.Log("T" + $"Rage Casting is in Wind_Up anim {animation_castDuration}  castDuration {animation_Default_Length}");
        }

        public void Execute_Ability_Action_Preview()
        {
            Debug.Log("T" + $"Rage Casting is in Execution anim {animation_castDuration}  castDuration {animation_Default_Length}");
        }

        public void Follow_Through_Ability_Action_Execution_Preview()
        {
            Debug.Log("T" + $"Rage Casting is in Follow Through anim {animation_castDuration}  castDuration {animation_Default_Length}");
        }

        public void Wind_Down_Ability_Action_Execution_Preview()
        {
            Debug.Log("T" + $"Rage Casting is in Wind_Down anim {animation_castDuration}  castDuration {animation_Default_Length}");
        }

        public void Evaluate_Ability_Action_Execution_Preview_Result()
        {
            // Resets animator layer 9 to its "New State" from the start; the animator must have
            // that layer and state.
            caster_animator.Play("New State", 9, 0F);
            animation_castDuration = 0;
            isCasting = false;
            Debug.Log("T" + $"Rage Completed {animation_castDuration} castDuration {animation_Default_Length} Result is being calculated");
        }
    }
}
