// A stand-in of the Unity engine that lets these scripts run off the engine: input actions bound
// to gamepad controls, which the host sets (Host.SetControl).
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        internal static readonly List<InputAction> enabled = new List<InputAction>();
        internal readonly string binding;

        public event Action<CallbackContext> performed;

        public InputAction(string name = null, string binding = null)
        {
            this.binding = binding;
        }

        public void Enable()
        {
            if (!enabled.Contains(this)) enabled.Add(this);
        }

        public void Disable() => enabled.Remove(this);

        // As in Unity, an exception in a callback is logged and the input goes on.
        internal void Perform(object value)
        {
            try
            {
                performed?.Invoke(new CallbackContext { value = value });
            }
            catch (Exception e)
            {
                Console.WriteLine($"Exception while executing '{nameof(performed)}' callbacks: {e.Message}");
            }
        }

        public struct CallbackContext
        {
            internal object value;

            public T ReadValue<T>() where T : struct => (T)value;
        }
    }
}
