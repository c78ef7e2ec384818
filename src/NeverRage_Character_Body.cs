using UnityEngine;
using System;
using IxvaVo;
using Dratelin_Network.Utility;

#region BODY


#region MAIN BODY PART AND EQUIPMENT TEMPLATES


/// <summary>
/// Head part with its recovery stats, hair and equipment slots.
/// </summary>
[Serializable]
public struct Head_Body_Part_Template_Class
{
    public string NAME;
    public string ID;
    public string SIZE;
    public string COLOR;
    public HEAD_RECOVERY_STATS Recovery;
    public Head_Hair_Body_Part_Template_Class Head_Hair;
    public Cosmetic_Equipment_Constructor_Class Cosmetic_Equipment;
    public Armor_Equipment_Template_Class Armor_Equipment;


}

/// <summary>
/// Hair of the head.
/// </summary>
[Serializable]
public struct Head_Hair_Body_Part_Template_Class
{
    public string NAME;
    public string ID;
    public string SIZE;
    public string COLOR;
    public string TIME_ACQUIRED;
    public string AGE;
}

/// <summary>
/// Cosmetic equipment worn on the head, face or nose.
/// </summary>
[Serializable]
public struct Cosmetic_Equipment_Constructor_Class
{
    public string NAME;
    public string ID;
    public string TYPE;
    public string COLOR;
    public string TIME_ACQUIRED;
    public string AGE;
}



/// <summary>
/// Face fields with left and right eyes kept apart.
/// </summary>
[Serializable]
public struct Face_Body_Part_Template_Class
{

    public Cosmetic_Equipment_Constructor_Class Cosmetic_Equipment;
    public Armor_Equipment_Template_Class Equipment;

    public EYE_BODY_PART Right_Eye;
    public EYE_BODY_PART Left_Eye;
    public NOSE Noses;
    public MOUTH Mouth;

}

#region FACE PARTS

/// <summary>
/// Per-eye data; AIM_ACCURACY belongs to one eye only.
/// </summary>
[Serializable]
public struct EYE_BODY_PART
{

    public string NAME;
    //UNIQUE ID
    public string ID;
    //TYPE (EYE)
    public string TYPE;
    public float AIM_ACCURACY;

}

[Serializable]
public struct NOSE
{
    public Cosmetic_Equipment_Constructor_Class Cosmetic_Equipment;
}

[Serializable]
public struct MOUTH
{
    public Damage_Type_Stats_Template_Class Damage_Type_Stats;
}

#endregion


[Serializable]
public struct Feet_Body_Part_Template_Class
{
    public Foot Right_Foot;
    public Foot Left_Foot;
}


/// <summary>
/// Values are read-only in the inspector and set from code.
/// </summary>
[Serializable]
public struct Endurance_Status_Template_Class
{

    [ReadOnly_Utility] public float OXYGEN;
    [ReadOnly_Utility] public float ENCUMBRANCE;

}




#endregion

#region RECOVERY AND RESISTANCE CONSTRUCT

/// <summary>
/// One recovery speed per status effect.
/// </summary>
[Serializable]
public struct HEAD_RECOVERY_STATS
{

    //The amount of speed a Character has to recover from being  charmed
    public float CHARM_RECOVERY_SPEED;
    //the amount of speed the Character has in recovering from crippled
    public float CRIPPLE_RECOVERY_SPEED;
    //the amount of speed a character has in recovering from a fall
    public float FALL_RECOVERY_SPEED;
    //The amount of speed the Character has in recovering from a fear effect
    public float FEAR_RECOVERY_SPEED;
    // the amount of speed the Character has in recovering from a grab effect
    public float GRAB_RECOVERY_SPEED;
    // the Amount of speed the Character has in recovering from interuption
    public float INTERRUPT_RECOVERY_SPEED;
    //The amount of speed the Character has in recovering from petrification.
    public float PATRIFY_RECOVERY_SPEED;
   //The amount of speed the Character has in recovering from polymorph.
    public float POLYMORPH_RECOVERY_SPEED;
    //the amount of speed the Character has in recovering from a root effect.
    public float ROOT_RECOVERY_SPEED;
    //The amount of speed the Character has in recovering from silence.
    public float SILENCE_RECOVERY_SPEED;
    // the Amount of speed the Characer has in recovering from a slow effect.
    public float SLOW_RECOVERY_SPEED;
    //the amount of speed the Character has in recovering from a stun effect.
    public float STUN_RECORVERY_SPEED;
    // the amount of speed the Character has in recovering from stasis.
    public float STASIS_RECOVERY_SPEED;
    // the amount of speed the Character has in recovering from a taunt effect.
    public float TAUNT_RECOVERY_SPEED;


}

/// <summary>
/// Not marked Serializable, so Unity and JsonUtility skip fields of this type.
/// </summary>
public struct Durable_Item_Identity_Template_Class
{

    public string NAME;
    public string ID;
    public string SIZE;
    public string COLOR;
    public Vector3Template position;
    public Vector3Template rotation;



}
#endregion






#endregion
