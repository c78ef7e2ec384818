/*
 * Tests of a key-sequence task checker. A helper builds a listener from key names and a passcode
 * flag. The tests check that the task completes only when every key has been pressed, that
 * completion is reported once, and that a reset clears every key's done mark.
 */
using IxvaVo.GameContent;
using IxvaVo.Prototype;
using Xunit;

public class Task_KeyCode_Listener_Tests
{
    static Task_KeyCode_Listener Listener(int isPasscodeArray, params string[] keys)
    {
        var listener = new Task_KeyCode_Listener { taskActionKeys = new TaskActionKey[keys.Length], isPasscodeArray = isPasscodeArray };
        for (int i = 0; i < keys.Length; i++)
        {
            listener.taskActionKeys[i].keyToBePressed = keys[i];
        }
        return listener;
    }

    [Fact]
    public void The_task_completes_on_the_last_key_and_only_once()
    {
        Task_KeyCode_Listener listener = Listener(0, "W", "A");
        // Repeating W or pressing an unlisted key leaves the task incomplete.
        Assert.Equal("task_incomplete", listener.KeyCheck("W"));
        Assert.Equal("task_incomplete", listener.KeyCheck("W"));
        Assert.Equal("task_incomplete", listener.KeyCheck("X"));
        // The last missing key completes the task, and a further press reports incomplete again.
        Assert.Equal("task_completed", listener.KeyCheck("A"));
        Assert.Equal("task_incomplete", listener.KeyCheck("A"));

        listener.Reset_Keys_Completion_Status_InArray();
        Assert.All(listener.taskActionKeys, key => Assert.Equal(0, key.isDone));
        // A one-key listener completes on its first matching press.
        Assert.Equal("task_completed", Listener(0, "W").KeyCheck("W"));
    }

    [Fact]
    public void A_passcode_array_never_completes()
    {
        // With the passcode flag set, even the only key is neither completed nor marked done.
        Task_KeyCode_Listener listener = Listener(1, "W");
        Assert.Equal("task_incomplete", listener.KeyCheck("W"));
        Assert.Equal(0, listener.taskActionKeys[0].isDone);
    }

    [Fact]
    public void The_extension_example_ignores_its_argument()
    {
        // The result is "fhi" whatever the argument is.
        Assert.Equal("fhi", ExtensionMethodExample.Test("anything"));
    }
}
