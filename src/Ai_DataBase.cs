/*
 * Flat record describing one AI creature. It holds behaviour flags with a target ID, and text
 * fields for name, type, category and alignment. Hit points and armour class are floats. Most
 * numeric stats are stored twice, as an int and a matching string. It carries no logic.
 */
using UnityEngine;


public struct Ai_DataBase
{
    public bool Patrol;
    public bool Attack;
    public bool Die;
    public string TargetID;

    public string name;
    public string id;
    public string type;
    public string category;
    public string alignment;
    public string hitpointsattribute;
    public float tier;
    public float HitPoints;
    public float maximumhitpoint;
    public float armorClass;
    public int strength;
    public string strengthString;
    public int dexterity;
    public string dexterityString;
    public int constitution;
    public string constitutionString;
    public int wisdom;
    public string wisdomString;
    public int charisma;
    public string charismaString;
    public int perception;
    public string perceptionString;
    public int stealth;
    public string stealthString;
    public int darkvision;
    public string darkvisionString;
    public int passiveperception;
    public string passiveperceptionString;
    public string language;
    public int challengexp;
    public string challengexpString;


    public bool Ai_Enter_PlayerView;
}
