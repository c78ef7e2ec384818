/*
 * Serializable container for the six ability scores, each a float marked ReadOnly_Utility; it
 * holds data only and has no logic.
 */
using UnityEngine;
using TMPro;
using System;
using Dratelin_Network.Utility;
using Random = UnityEngine.Random;

[System.Serializable]
public struct Ability_Score_Template_Class
{
    [ReadOnly_Utility] public float STRENGTH;
    [ReadOnly_Utility] public float DEXTERITY;
    [ReadOnly_Utility] public float CONSTITUTION;
    [ReadOnly_Utility] public float INTELLIGENCE;
    [ReadOnly_Utility] public float WISDOM;
    [ReadOnly_Utility] public float CHARISMA;
}
