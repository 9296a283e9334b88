// Stands in for the Unity engine (not the engine): the components with state that the game scripts
// use, written from their calls. The host reads what was played, set and moved from their fields.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision { }

    public class ControllerColliderHit
    {
        public Vector3 normal;
    }

    public class Canvas : Behaviour { }

    /// <summary>The ground is the plane y = 0.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            if (!enabled) return;
            Vector3 to = transform.position + motion;
            isGrounded = to.y <= 0;
            if (isGrounded) to.y = 0;
            transform.position = to;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public float mass = 1;

        /// <summary>One physics step of a steady force.</summary>
        public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);

        internal override void Step(float deltaTime)
        {
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * deltaTime;
            transform.position += velocity * deltaTime;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played and the parameters set.</summary>
        public string state;
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        double playedAt;

        public void Play(string stateName)
        {
            if (state != stateName) playedAt = Time.time;
            state = stateName;
        }

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;

        /// <summary>Every state lasts one second; normalized time counts its loops since it was played.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { length = 1, normalizedTime = (float)(Time.time - playedAt) };

        internal override Component Clone()
        {
            var copy = (Animator)base.Clone();
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }
    }

    public struct AnimatorStateInfo
    {
        public float length;
        public float normalizedTime;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played.</summary>
        public string clip;
        public void Play(string animation) => clip = animation;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play(ulong delay = 0) => isPlaying = true;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal override void Step(float deltaTime)
        {
            if (destination is not Vector3 to) return;
            Vector3 way = to - transform.position;
            float step = speed * deltaTime;
            transform.position = way.magnitude <= step ? to : transform.position + way * (step / way.magnitude);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        /// <summary>The button that has the focus.</summary>
        public static Button selected;
        public void Select() => selected = this;
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
