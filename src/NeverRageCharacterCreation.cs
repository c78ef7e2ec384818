/*
 * Serializable data-only structs for a character. They cover identity fields, with class as
 * GameClassName and alignment as text, a set of combat state flags, and a pair of ENTITY_LOCATION
 * values for body and soul. None of them hold logic.
 */
using UnityEngine;
using IxvaVo;


[System.Serializable]
public struct Character_Identity_Template_Class
{
    public string NAME;
    public string TITLE;
    public float  RANK;
    public GameClassName CLASS;
    public string RACE;
    public string AGE;
    public string GENDER;
    public string     LANGUAGE;
    
    public string ALIGNMENT;



}


[System.Serializable]
public struct Combat_Status_Constructor_Class
{
    public bool is_flagged_for_pvp;
    public bool is_InCombat;
    public bool is_blocking;
    public bool is_atttacking;
    public bool is_usecounter;
    public bool is_stuned;
    public bool is_dazed;
}


[System.Serializable]
public struct Game_World_Location_Constructor_Class
{
    /// <summary>
    /// The IO manager reads Zone_Number and Zone_Section_Number from this to stamp outgoing input
    /// packets.
    /// </summary>
    public ENTITY_LOCATION BODY_LOCATION;
    public ENTITY_LOCATION SOUL_LOCATION;
}
