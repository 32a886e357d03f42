// A stand-in of the Unity engine that lets these scripts run off the engine. This is the host's
// side, which Unity's player does and the example calls: the build list, the frames and the gamepad.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    public static class Host
    {
        // The build settings' scene list; a scene's build index is its place here.
        public static string[] scenes = new string[0];

        private static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        // One frame of Time.deltaTime: Start for new behaviours, FixedUpdate, trigger messages,
        // Update, then the coroutines whose wait has run out go on.
        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in GameObject.Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in GameObject.Active<MonoBehaviour>()) behaviour.Send("FixedUpdate");
            Triggers();
            foreach (MonoBehaviour behaviour in GameObject.Active<MonoBehaviour>()) behaviour.Send("Update");
            foreach (Coroutine coroutine in Coroutine.running.ToList())
            {
                // A coroutine ends with its routine or with its behaviour's scene.
                if (!GameObject.all.Contains(coroutine.owner.gameObject) || --coroutine.framesLeft <= 0 && !coroutine.Step())
                    Coroutine.running.Remove(coroutine);
            }
        }

        // Sets a gamepad control, such as "<Gamepad>/leftStick" to a Vector2 or "<Gamepad>/leftTrigger"
        // to a float, and performs each enabled action bound to it.
        public static void SetControl(string path, object value)
        {
            foreach (InputAction action in InputAction.enabled.Where(a => a.binding == path).ToList()) action.Perform(value);
        }

        // Pairs of active boxes, one of them a trigger, get OnTriggerEnter when they begin to overlap
        // and OnTriggerExit when they stop. There is no other physics.
        private static void Triggers()
        {
            List<BoxCollider> boxes = GameObject.Active<BoxCollider>();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach ((BoxCollider a, BoxCollider b) in now.Except(touching)) Tell("OnTriggerEnter", a, b);
            foreach ((BoxCollider a, BoxCollider b) in touching.Except(now))
                if (boxes.Contains(a) && boxes.Contains(b)) Tell("OnTriggerExit", a, b);
            touching = now;
        }

        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x
                && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }

        private static void Tell(string message, BoxCollider a, BoxCollider b)
        {
            foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, b);
            foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, a);
        }
    }
}
