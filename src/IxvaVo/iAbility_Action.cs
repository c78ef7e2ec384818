namespace IxvaVo
{
    /// <summary>
    /// An ability that can be the current action of a class.
    /// </summary>
    public interface iAbility_Action
    {
        iAbility_Action_Name Get_Name();
    }
}
