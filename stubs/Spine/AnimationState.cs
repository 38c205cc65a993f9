// Stand-in for the Spine runtime's Spine.AnimationState, TrackEntry, Animation and Event (tracks timed, nothing drawn).
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public Animation(string name) { Name = name; }
        public string Name { get; private set; }
        public float Duration { get { return 1f; } }
    }

    public class Event { }

    public class TrackEntry
    {
        public Animation Animation;
        public bool loop;
        public float timeScale = 1f;
        internal float time;
        internal bool done;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public event TrackEntryDelegate Complete, End;
        public float TimeScale = 1f;
        internal object owner;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        internal AnimationState(object owner) { this.owner = owner; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (tracks.Count <= trackIndex) tracks.Add(null);
            var entry = new TrackEntry { Animation = new Animation(animationName), loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        internal TrackEntry GetCurrent(int trackIndex) { return trackIndex < tracks.Count ? tracks[trackIndex] : null; }

        internal void ClearTracks() { tracks.Clear(); }

        internal void Update(float delta)
        {
            foreach (var entry in tracks.ToArray())
            {
                if (entry == null || entry.done || entry.loop) continue;
                entry.time += delta * TimeScale * entry.timeScale;
                if (entry.time < entry.Animation.Duration) continue;
                entry.done = true;
                if (Complete != null) Complete(entry);
                if (End != null) End(entry);
            }
        }
    }
}
