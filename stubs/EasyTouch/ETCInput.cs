// Stand-in for Easy Touch Controls' ETCInput (plug-in not available here): finds the scene
// joysticks by control name.
using System.Collections.Generic;

public static class ETCInput
{
    static readonly List<ETCJoystick> joysticks = new List<ETCJoystick>();

    // The live joystick whose GameObject has this name, or null.
    public static ETCJoystick GetControlJoystick(string name)
    {
        joysticks.RemoveAll(j => j == null);
        foreach (var joystick in joysticks)
        {
            if (joystick.gameObject.name == name)
            {
                return joystick;
            }
        }
        return null;
    }

    internal static void Register(ETCJoystick joystick)
    {
        if (!joysticks.Contains(joystick))
        {
            joysticks.Add(joystick);
        }
    }

    internal static void Unregister(ETCJoystick joystick)
    {
        joysticks.Remove(joystick);
    }
}
