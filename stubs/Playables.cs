// Stand-in for UnityEngine.Playables and UnityEngine.Timeline: a playable holds its behaviour;
// there is no graph evaluation.
namespace UnityEngine.Playables
{
    public class PlayableBehaviour { }

    public struct PlayableGraph { }

    public struct Playable
    {
        internal object behaviour;
    }

    public struct ScriptPlayable<T> where T : class, new()
    {
        T behaviour;

        /// <summary>A playable holding a copy of the template.</summary>
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
        {
            // The graph and inputCount are ignored here, whereas Unity creates the playable inside
            // that graph with that many inputs.
            var copy = new T();
            Engine.CopyFields(template, copy, null);
            return new ScriptPlayable<T> { behaviour = copy };
        }

        public T GetBehaviour() => behaviour;
        public static implicit operator Playable(ScriptPlayable<T> playable) => new Playable { behaviour = playable.behaviour };
        public static explicit operator ScriptPlayable<T>(Playable playable) => new ScriptPlayable<T> { behaviour = (T)playable.behaviour };
    }

    public abstract class PlayableAsset
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }
}

namespace UnityEngine.Timeline
{
    [System.Flags]
    public enum ClipCaps { None = 0 }

    public interface ITimelineClipAsset
    {
        ClipCaps clipCaps { get; }
    }
}
