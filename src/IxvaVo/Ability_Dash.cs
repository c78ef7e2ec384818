/*
 * Dash ability kept as a serializable struct behind iAbility_Action. Set_Default_Values tags it
 * with the Dash name and stores the caster's animator and class, and Get_Name returns that name.
 * Cast, Update and every preview phase method have empty bodies, so driving it through the
 * interface has no effect.
 */
using Dratelin_Network.Utility;
using System;
using UnityEngine;
using UnityEngine.AI;

namespace IxvaVo
{
    [System.Serializable]
    public struct Ability_Dash : iAbility_Action
    {
        public iAbility_Action_Name Name;
        public GameClassName caster_classname;

        public Animator caster_animator;


        [SerializeField] float dashForce;
        [SerializeField]float dashDuration;

        Animator animator;
        /// <summary>
        /// Until this runs, Name holds the enum's default value, so Get_Name reports Dash only
        /// after this call.
        /// </summary>
        public void Set_Default_Values(Animator Caster_Animator, GameClassName Caster_ClassName)
        {
            Name = iAbility_Action_Name.Dash;
            caster_animator = Caster_Animator;
            caster_classname = Caster_ClassName;
        }
        public iAbility_Action_Name Get_Name()
        {
            return Name;
        }
        public void Cast()
        {

        }

        public void Update()
        {

        }

        public void Check_Action_Creator_Timeline_()
        {
        }

        public void Trigger_Ability_Action_Preview()
        {
        }

        public void Wind_Up_Ability_Action_Preview()
        {
        }

        public void Execute_Ability_Action_Preview()
        {
        }

        public void Follow_Through_Ability_Action_Execution_Preview()
        {
        }

        public void Wind_Down_Ability_Action_Execution_Preview()
        {
        }

        public void Evaluate_Ability_Action_Execution_Preview_Result()
        {
        }
    }
}
