/*
 * ScriptableObject asset, created from the Template/ClassTemplate menu, holding a class's name,
 * symbol sprite and ordered ability and feat slot lists.
 */
using Dratelin_Network;
using System.Collections.Generic;
using UnityEngine;
namespace IxvaVo
{
    [CreateAssetMenu(fileName = "Class", menuName = "Template/ClassTemplate")]
    public class GameClassTemplate : ScriptableObject
    {
        public GameClassName className;

        public Sprite ClassSymbol;

        /// <summary>
        /// Order matters: Barbarian_Class binds Rage to index 0 and Unarmored Defense to index 1.
        /// </summary>
        public List<Ability_Slot> Abilities = new List<Ability_Slot>();
        public List<Ability_Slot> Feats = new List<Ability_Slot>();
      

    }
}
