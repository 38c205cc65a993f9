// Stand-in for the Spine runtime's Spine.Unity.SkeletonAnimation, SkeletonGraphic and SkeletonDataAsset (a renderer, not rebuilt).
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : Object { }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public bool loop;
        public float timeScale = 1f;
        [SerializeField] string _animationName;
        AnimationState animationState;

        public AnimationState state
        {
            get
            {
                if (animationState == null || !ReferenceEquals(animationState.owner, this)) animationState = new AnimationState(this);
                return animationState;
            }
        }

        public string AnimationName
        {
            get { var entry = state.GetCurrent(0); return entry == null ? null : entry.Animation.Name; }
            set { _animationName = value; state.SetAnimation(0, value, loop); }
        }

        public void Initialize(bool overwrite)
        {
            if (overwrite) state.ClearTracks();
            if (!string.IsNullOrEmpty(_animationName) && state.GetCurrent(0) == null) state.SetAnimation(0, _animationName, loop);
        }

        void Awake() { Initialize(false); }

        void Update() { state.Update(Time.deltaTime * timeScale); }
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1f;
        AnimationState animationState;

        public AnimationState AnimationState
        {
            get
            {
                if (animationState == null || !ReferenceEquals(animationState.owner, this)) animationState = new AnimationState(this);
                return animationState;
            }
        }

        public void Initialize(bool overwrite)
        {
            if (overwrite) AnimationState.ClearTracks();
            if (!string.IsNullOrEmpty(startingAnimation) && AnimationState.GetCurrent(0) == null) AnimationState.SetAnimation(0, startingAnimation, startingLoop);
        }

        void Awake() { Initialize(false); }

        void Update() { AnimationState.Update(Time.deltaTime * timeScale); }
    }
}
