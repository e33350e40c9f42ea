// Stand-in for the Unity engine (UnityEngine): plain canvas, sound, physics and particles. Nothing
// is drawn or heard; what would be is printed.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip _clip;

        [SerializeField]
        private float _volume = 1f;

        public AudioClip clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        public float volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        public void Play()
        {
            Debug.Log("AudioSource: playing " + (_clip == null ? "nothing" : _clip.name) + " at volume " + _volume);
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    /// <summary>
    /// A body of mass 1 with no gravity: when not kinematic it moves by its velocity each frame.
    /// </summary>
    public class Rigidbody2D : Component
    {
        [SerializeField]
        private bool _isKinematic;

        public bool isKinematic
        {
            get { return _isKinematic; }
            set { _isKinematic = value; }
        }

        public Vector2 velocity { get; set; }

        /// <summary>
        /// Velocity takes the force whatever the mode, even on a kinematic body, unlike Unity,
        /// where a kinematic body ignores forces.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force;
        }

        internal void Move(float deltaTime)
        {
            if (!_isKinematic)
            {
                transform.position = transform.position + (Vector3)(velocity * deltaTime);
            }
        }
    }

    /// <summary>
    /// Its particles live for a fixed time after Play.
    /// </summary>
    public class ParticleSystem : Component
    {
        private const float Lifetime = 1f;

        [SerializeField]
        private Color _startColor = Color.white;

        private float _playedAt = float.MinValue;

        public Color startColor
        {
            get { return _startColor; }
            set { _startColor = value; }
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system._playedAt = Time.time;
                Debug.Log("ParticleSystem " + system.name + ": burst in " + system._startColor);
            }
        }

        /// <summary>
        /// True for one second after the last Play, whatever the system's settings; Unity answers
        /// by whether particles are still alive or still being emitted.
        /// </summary>
        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (Time.time - system._playedAt < Lifetime)
                {
                    return true;
                }
            }
            return false;
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }
}
