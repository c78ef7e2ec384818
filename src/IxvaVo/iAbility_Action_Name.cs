/*
 * Enumerates three ability action names: Jump, Rage and Dash.
 */
namespace IxvaVo
{
    public enum iAbility_Action_Name
    {
        Jump,
        Rage,
        Dash
    }
}
