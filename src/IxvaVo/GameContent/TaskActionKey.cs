namespace IxvaVo.GameContent
{
    /// <summary>
    /// A key a task waits for; isDone is 1 once pressed, else 0.
    /// </summary>
    [System.Serializable]
    public struct TaskActionKey
    {
        public string keyToBePressed;
        public int isDone;
    }
}
