/*
 * Plain data for one ability: the cooldown after casting, the animation time before the action
 * happens, and its damage and resistance stat blocks.
 */
using UnityEngine;

public struct Ability_Stats
{
    [UnityEngine.Tooltip("the cool down of the abilit after it was was cast")]
    public float restTime;
    
    [UnityEngine.Tooltip("how long the animation takes to play, for the action to happen")]
    public float castTime;
    public Damage_Type_Stats_Template_Class damage;
    public DamageResistanceStatConstructor_Class resistance;
}
