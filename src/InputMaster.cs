using UnityEngine.InputSystem;

/// <summary>
/// Written by hand in place of the class Unity's Input System generates from the project's input
/// actions, with only the Hands map that the arms use.
/// </summary>
public class InputMaster
{
    public HandsActions Hands { get; } = new HandsActions();

    public class HandsActions
    {
        public InputAction MoveLeftHand { get; } = new InputAction("MoveLeftHand", "<Gamepad>/leftStick");
        public InputAction LeftHandGrabRelease { get; } = new InputAction("LeftHandGrabRelease", "<Gamepad>/leftTrigger");
        public InputAction MoveRightHand { get; } = new InputAction("MoveRightHand", "<Gamepad>/rightStick");
        public InputAction RightHandGrabRelease { get; } = new InputAction("RightHandGrabRelease", "<Gamepad>/rightTrigger");
    }
}
