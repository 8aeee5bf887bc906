// Part of the plain stand-in for Unity's engine API: Animator. No solver: it holds its parameters, the states set by
// Play/CrossFade (their time, cross-fades and StateMachineBehaviours), root motion from the clip's average speed, and
// the IK, body and target values it is given; each update it sends OnAnimatorMove and OnAnimatorIK(layer).
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        static readonly uint[] s_CrcTable = CreateCrcTable();

        static uint[] CreateCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }

        // CRC-32 (IEEE) of the UTF-8 bytes of the name.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            if (name != null)
            {
                foreach (byte b in Encoding.UTF8.GetBytes(name)) crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return unchecked((int)(crc ^ 0xFFFFFFFFu));
        }

        // --- Stepping: enabled animators are updated by the player loop after Update, before LateUpdate ---

        static readonly List<Animator> s_Enabled = new List<Animator>();

        internal override void OnEngineEnable() => s_Enabled.Add(this);
        internal override void OnEngineDisable() => s_Enabled.Remove(this);

        internal static void UpdateAll()
        {
            foreach (Animator animator in s_Enabled.ToArray())
            {
                switch (animator.updateMode)
                {
                    // AnimatePhysics advances by one fixedDeltaTime per call, however many physics
                    // steps the frame had. Unity updates such animators along with the physics
                    // loop.
                    case AnimatorUpdateMode.AnimatePhysics: animator.Update(Time.fixedDeltaTime); break;
                    case AnimatorUpdateMode.UnscaledTime: animator.Update(Time.unscaledDeltaTime); break;
                    default: animator.Update(Time.deltaTime); break;
                }
            }
        }

        public AnimatorUpdateMode updateMode { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public Avatar avatar { get; set; }
        public bool layersAffectMassCenter { get; set; }

        // --- Controller, layers and states ---

        sealed class Layer
        {
            public RuntimeAnimatorController.State current, next, pending;
            public float time, nextTime, pendingTime;    // seconds played
            public float fade, faded, pendingFade;       // cross-fade seconds; a pending fade below 0 is a Play
            public float weight;
            public bool entering;                        // the default state's OnStateEnter is still to come
        }

        RuntimeAnimatorController m_Controller;
        [System.NonSerialized] Layer[] m_Layers;
        readonly Dictionary<RuntimeAnimatorController.State, StateMachineBehaviour[]> m_Behaviours = new Dictionary<RuntimeAnimatorController.State, StateMachineBehaviour[]>();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                m_Controller = value;
                m_Layers = null;
            }
        }

        // Made in play mode on first use: each layer starts in its first state (entered on the next update), and each
        // state gets its own copies of the controller's behaviours, as Unity instantiates them per Animator.
        Layer[] Layers
        {
            get
            {
                if (m_Layers != null || m_Controller == null || !Application.isPlaying) return m_Layers;
                int count = 1;
                foreach (RuntimeAnimatorController.State state in m_Controller.m_States) count = Mathf.Max(count, state.layer + 1);
                m_Layers = new Layer[count];
                for (int i = 0; i < count; i++) m_Layers[i] = new Layer { weight = i == 0 ? 1f : 0f };
                m_Behaviours.Clear();
                foreach (RuntimeAnimatorController.State state in m_Controller.m_States)
                {
                    if (m_Layers[state.layer].current == null) m_Layers[state.layer].current = state;
                    m_Layers[state.layer].entering = true;
                    StateMachineBehaviour[] copies = new StateMachineBehaviour[state.behaviours.Length];
                    for (int i = 0; i < copies.Length; i++) copies[i] = Instantiate(state.behaviours[i]);
                    m_Behaviours[state] = copies;
                }
                return m_Layers;
            }
        }

        public int layerCount => Layers == null ? 0 : m_Layers.Length;

        public void SetLayerWeight(int layerIndex, float weight) => Layers[layerIndex].weight = weight;
        public float GetLayerWeight(int layerIndex) => Layers[layerIndex].weight;

        public bool isInitialized => Layers != null && isActiveAndEnabled;
        public bool hasBoundPlayables => isInitialized;
        public bool isHuman => avatar != null && avatar.isHuman;
        public bool hasRootMotion => avatar != null;
        public bool isOptimizable => avatar != null;
        public bool hasTransformHierarchy => true;

        // The state with that full path or short name hash, in the layer or, for layer -1, in the first layer that has it.
        RuntimeAnimatorController.State FindState(int hash, int layer)
        {
            if (Layers == null) return null;
            foreach (RuntimeAnimatorController.State state in m_Controller.m_States)
            {
                if ((layer < 0 || state.layer == layer) && (StringToHash(state.name) == hash || ShortNameHash(state) == hash)) return state;
            }
            Debug.LogWarning("Animator.GotoState: State could not be found", this);
            return null;
        }

        static int ShortNameHash(RuntimeAnimatorController.State state) => StringToHash(state.name.Substring(state.name.LastIndexOf('.') + 1));
        static float Length(RuntimeAnimatorController.State state) => state.clip != null ? state.clip.length : 1f;

        // The change is made on the next update, as in Unity. A time of -Infinity starts the state at 0, or for Play
        // leaves it playing if it already is.
        void Request(int hash, int layer, float time, bool normalized, float fade, bool fadeNormalized)
        {
            RuntimeAnimatorController.State state = FindState(hash, layer);
            if (state == null) return;
            Layer l = m_Layers[state.layer];
            if (float.IsNegativeInfinity(time))
            {
                if (fade < 0f && l.current == state && l.next == null && l.pending == null) return;
                time = 0f;
            }
            l.pending = state;
            l.pendingTime = normalized ? time * Length(state) : time;
            l.pendingFade = fade >= 0f && fadeNormalized ? fade * (l.current != null ? Length(l.current) : 0f) : fade;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Request(StringToHash(stateName), layer, normalizedTime, true, -1f, false);
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity) => Request(StringToHash(stateName), layer, fixedTime, false, -1f, false);
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) => Request(stateHashName, layer, normalizedTimeOffset, true, Mathf.Max(0f, normalizedTransitionDuration), true);
        public void CrossFadeInFixedTime(int stateHashName, float fixedTransitionDuration, int layer, float fixedTimeOffset) => Request(stateHashName, layer, fixedTimeOffset, false, Mathf.Max(0f, fixedTransitionDuration), false);

        AnimatorStateInfo Info(RuntimeAnimatorController.State state, float time)
        {
            return state == null ? default : new AnimatorStateInfo(StringToHash(state.name), ShortNameHash(state), time / Length(state), Length(state));
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => Layers == null ? default : Info(m_Layers[layerIndex].current, m_Layers[layerIndex].time);

        public bool IsInTransition(int layerIndex) => Layers != null && m_Layers[layerIndex].next != null;

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            RuntimeAnimatorController.State state = Layers == null ? null : m_Layers[layerIndex].current;
            return state == null || state.clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo(state.clip, 1f) };
        }

        delegate void StateCallback(StateMachineBehaviour behaviour, AnimatorStateInfo info);

        void Call(RuntimeAnimatorController.State state, float time, StateCallback callback)
        {
            if (state == null) return;
            foreach (StateMachineBehaviour behaviour in m_Behaviours[state]) callback(behaviour, Info(state, time));
        }

        void StepLayer(Layer l, int index, float dt)
        {
            if (l.entering)
            {
                l.entering = false;
                Call(l.current, l.time, (b, info) => b.OnStateEnter(this, info, index));
            }
            if (l.pending != null)
            {
                RuntimeAnimatorController.State state = l.pending;
                l.pending = null;
                if (l.pendingFade < 0f)
                {
                    if (l.next != null) Call(l.next, l.nextTime, (b, info) => b.OnStateExit(this, info, index));
                    if (l.current != state) Call(l.current, l.time, (b, info) => b.OnStateExit(this, info, index));
                    RuntimeAnimatorController.State previous = l.current;
                    l.current = state;
                    l.next = null;
                    l.time = l.pendingTime;
                    if (previous != state) Call(state, l.time, (b, info) => b.OnStateEnter(this, info, index));
                }
                else if (l.next != state)
                {
                    if (l.next != null) Call(l.next, l.nextTime, (b, info) => b.OnStateExit(this, info, index));
                    l.next = state;
                    l.nextTime = l.pendingTime;
                    l.fade = l.pendingFade;
                    l.faded = 0f;
                    Call(state, l.nextTime, (b, info) => b.OnStateEnter(this, info, index));
                }
            }
            l.time += dt;
            if (l.next != null)
            {
                l.nextTime += dt;
                l.faded += dt;
                if (l.faded >= l.fade)
                {
                    Call(l.current, l.time, (b, info) => b.OnStateExit(this, info, index));
                    l.current = l.next;
                    l.time = l.nextTime;
                    l.next = null;
                }
            }
            Call(l.current, l.time, (b, info) => b.OnStateUpdate(this, info, index));
            Call(l.next, l.nextTime, (b, info) => b.OnStateUpdate(this, info, index));
        }

        // --- Parameters (triggers are bools that stay set until reset) ---

        readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        readonly Dictionary<int, float> m_FloatVelocities = new Dictionary<int, float>();
        readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
        readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();

        public float GetFloat(int id) => m_Floats.TryGetValue(id, out float value) ? value : 0f;
        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);
        public void SetFloat(int id, float value) => m_Floats[id] = value;

        // Damped: moves the value toward the target over about dampTime, by deltaTime per call.
        public void SetFloat(int id, float value, float dampTime, float deltaTime)
        {
            m_FloatVelocities.TryGetValue(id, out float velocity);
            m_Floats[id] = Mathf.SmoothDamp(GetFloat(id), value, ref velocity, dampTime, Mathf.Infinity, deltaTime);
            m_FloatVelocities[id] = velocity;
        }

        public int GetInteger(int id) => m_Ints.TryGetValue(id, out int value) ? value : 0;
        public void SetInteger(int id, int value) => m_Ints[id] = value;
        public bool GetBool(int id) => m_Bools.TryGetValue(id, out bool value) && value;
        public void SetBool(int id, bool value) => m_Bools[id] = value;
        public void SetTrigger(int id) => m_Bools[id] = true;
        public void ResetTrigger(int id) => m_Bools[id] = false;

        // --- Update: states, recording, root motion, match target, then OnAnimatorMove and the IK pass ---

        AnimatorRecorderMode m_RecorderMode;
        float m_RecorderStopTime, m_PlaybackTime;

        public AnimatorRecorderMode recorderMode => m_RecorderMode;

        /// <summary>
        /// frameCount is ignored, so recording runs until StopRecording. Unity limits the recording
        /// to frameCount updates when frameCount is above 0.
        /// </summary>
        public void StartRecording(int frameCount)
        {
            m_RecorderMode = AnimatorRecorderMode.Record;
            m_RecorderStopTime = 0f;
        }

        public void StopRecording() => m_RecorderMode = AnimatorRecorderMode.Offline;

        public void StartPlayback()
        {
            m_RecorderMode = AnimatorRecorderMode.Playback;
            m_PlaybackTime = 0f;
        }

        public void StopPlayback() => m_RecorderMode = AnimatorRecorderMode.Offline;

        // Seconds into the recording, kept within it.
        public float playbackTime
        {
            get => m_PlaybackTime;
            set => m_PlaybackTime = Mathf.Clamp(value, 0f, m_RecorderStopTime);
        }

        public Vector3 deltaPosition { get; private set; }
        /// <summary>
        /// These are fixed at no rotation, so a clip's root motion never turns the GameObject here.
        /// Unity takes the rotation from the clip's root motion.
        /// </summary>
        public Quaternion deltaRotation => Quaternion.identity;
        public Vector3 velocity { get; private set; }
        public Vector3 angularVelocity => Vector3.zero;
        public Vector3 rootPosition { get; set; }
        public Quaternion rootRotation { get; set; } = Quaternion.identity;

        // While playing back a recording the state machine stands still.
        public void Update(float deltaTime)
        {
            if (Layers == null || m_RecorderMode == AnimatorRecorderMode.Playback) return;
            float dt = deltaTime * speed;
            if (m_RecorderMode == AnimatorRecorderMode.Record) m_RecorderStopTime += dt;
            for (int i = 0; i < m_Layers.Length; i++) StepLayer(m_Layers[i], i, dt);

            RuntimeAnimatorController.State state = m_Layers[0].current;
            deltaPosition = state != null && state.clip != null ? transform.rotation * (state.clip.averageSpeed * dt) : Vector3.zero;
            velocity = deltaTime > 0f ? deltaPosition / deltaTime : Vector3.zero;
            rootPosition = transform.position + deltaPosition;
            rootRotation = transform.rotation;

            // A script with OnAnimatorMove takes over the root motion.
            bool handled = false;
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                if (behaviour.isActiveAndEnabled) handled |= Messages.Send(behaviour, "OnAnimatorMove");
            }
            if (!handled && applyRootMotion) ApplyBuiltinRootMotion();

            if (m_Matching && GetCurrentAnimatorStateInfo(0).normalizedTime >= m_MatchEnd) CompleteMatch();

            m_InIKPass = true;
            for (int i = 0; i < m_Layers.Length; i++)
            {
                foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                {
                    if (behaviour.isActiveAndEnabled) Messages.SendWithValue(behaviour, "OnAnimatorIK", i);
                }
                int index = i;
                Call(m_Layers[i].current, m_Layers[i].time, (b, info) => b.OnStateIK(this, info, index));
            }
            m_InIKPass = false;
        }

        public void ApplyBuiltinRootMotion()
        {
            transform.position = rootPosition;
            transform.rotation = rootRotation;
        }

        // --- IK, look-at, body and bones: values kept as set ---

        readonly Vector3[] m_IKPositions = new Vector3[4];
        readonly Quaternion[] m_IKRotations = { Quaternion.identity, Quaternion.identity, Quaternion.identity, Quaternion.identity };
        readonly float[] m_IKPositionWeights = new float[4];
        readonly float[] m_IKRotationWeights = new float[4];
        readonly Vector3[] m_IKHintPositions = new Vector3[4];
        readonly float[] m_IKHintPositionWeights = new float[4];
        Vector3 m_LookAtPosition;
        bool m_InIKPass;
        float[] m_LookAtWeights = new float[5];

        public Vector3 GetIKPosition(AvatarIKGoal goal) => m_IKPositions[(int)goal];
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => m_IKPositions[(int)goal] = goalPosition;
        public Quaternion GetIKRotation(AvatarIKGoal goal) => m_IKRotations[(int)goal];
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => m_IKRotations[(int)goal] = goalRotation;
        public float GetIKPositionWeight(AvatarIKGoal goal) => m_IKPositionWeights[(int)goal];
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => m_IKPositionWeights[(int)goal] = value;
        public float GetIKRotationWeight(AvatarIKGoal goal) => m_IKRotationWeights[(int)goal];
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) => m_IKRotationWeights[(int)goal] = value;
        public Vector3 GetIKHintPosition(AvatarIKHint hint) => m_IKHintPositions[(int)hint];
        public void SetIKHintPosition(AvatarIKHint hint, Vector3 hintPosition) => m_IKHintPositions[(int)hint] = hintPosition;
        public float GetIKHintPositionWeight(AvatarIKHint hint) => m_IKHintPositionWeights[(int)hint];
        public void SetIKHintPositionWeight(AvatarIKHint hint, float value) => m_IKHintPositionWeights[(int)hint] = value;

        public void SetLookAtPosition(Vector3 lookAtPosition) => m_LookAtPosition = lookAtPosition;

        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight)
        {
            m_LookAtWeights = new[] { weight, bodyWeight, headWeight, eyesWeight, clampWeight };
        }

        public Vector3 bodyPosition { get; set; }
        public Quaternion bodyRotation { get; set; } = Quaternion.identity;
        public float feetPivotActive { get; set; }
        public bool stabilizeFeet { get; set; }
        public bool linearVelocityBlending { get; set; }
        /// <summary>
        /// These are fixed values in this stub. Unity works them out from the avatar and the
        /// current pose.
        /// </summary>
        public float humanScale => 1f;
        public float gravityWeight => 0f;
        public float pivotWeight => 0f;
        public Vector3 pivotPosition => Vector3.zero;
        public float leftFeetBottomHeight => 0f;
        public float rightFeetBottomHeight => 0f;

        // A humanoid avatar's bone: the Transform under the Animator with the name the avatar maps it to.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId)
        {
            if (!isHuman || (int)humanBoneId >= avatar.m_HumanBoneNames.Length) return null;
            foreach (Transform t in GetComponentsInChildren<Transform>(true))
            {
                if (t.name == avatar.m_HumanBoneNames[(int)humanBoneId]) return t;
            }
            return null;
        }

        // Honoured only in the IK pass (OnAnimatorIK, OnStateIK), as the engine ignores it elsewhere.
        public void SetBoneLocalRotation(HumanBodyBones humanBoneId, Quaternion rotation)
        {
            Transform bone = GetBoneTransform(humanBoneId);
            if (bone != null && m_InIKPass) bone.localRotation = rotation;
        }

        // --- Targets and matching ---

        AvatarTarget m_Target;
        bool m_Matching;
        Vector3 m_MatchPosition;
        Quaternion m_MatchRotation;
        AvatarTarget m_MatchTarget;
        MatchTargetWeightMask m_MatchMask;
        float m_MatchEnd;

        /// <summary>
        /// targetNormalizedTime is ignored, so targetPosition and targetRotation give the part's
        /// current values. Unity gives where the part will be at that time in the state.
        /// </summary>
        public void SetTarget(AvatarTarget targetIndex, float targetNormalizedTime) => m_Target = targetIndex;

        public Vector3 targetPosition => TargetPosition(m_Target);
        public Quaternion targetRotation => m_Target == AvatarTarget.Root ? transform.rotation : m_Target == AvatarTarget.Body ? bodyRotation : GetIKRotation((AvatarIKGoal)(m_Target - AvatarTarget.LeftFoot));

        Vector3 TargetPosition(AvatarTarget target)
        {
            return target == AvatarTarget.Root ? transform.position : target == AvatarTarget.Body ? bodyPosition : GetIKPosition((AvatarIKGoal)(target - AvatarTarget.LeftFoot));
        }

        public bool isMatchingTarget => m_Matching;

        // Moves the GameObject so that the body part reaches the match position and rotation, by the mask's
        // weights, once the base layer's state reaches targetNormalizedTime; a start already passed moves both times
        // to the next loop. Needs applyRootMotion; ignored during a transition or another match.
        public void MatchTarget(Vector3 matchPosition, Quaternion matchRotation, AvatarTarget targetBodyPart, MatchTargetWeightMask weightMask, float startNormalizedTime, float targetNormalizedTime)
        {
            if (!applyRootMotion || m_Matching || IsInTransition(0)) return;
            float now = GetCurrentAnimatorStateInfo(0).normalizedTime;
            m_Matching = true;
            m_MatchPosition = matchPosition;
            m_MatchRotation = matchRotation;
            m_MatchTarget = targetBodyPart;
            m_MatchMask = weightMask;
            m_MatchEnd = targetNormalizedTime + (startNormalizedTime < now ? Mathf.Ceil(now - startNormalizedTime) : 0f);
        }

        // With completeMatch the match completes on the next update.
        public void InterruptMatchTarget(bool completeMatch)
        {
            if (completeMatch) m_MatchEnd = float.NegativeInfinity;
            else m_Matching = false;
        }

        /// <summary>
        /// The whole offset and rotation are applied in this one update. Unity moves the body part
        /// toward the match gradually between the start and target times.
        /// </summary>
        void CompleteMatch()
        {
            Vector3 offset = m_MatchPosition - TargetPosition(m_MatchTarget);
            transform.position += Vector3.Scale(offset, m_MatchMask.positionXYZWeight);
            transform.rotation = Quaternion.Slerp(transform.rotation, m_MatchRotation, m_MatchMask.rotationWeight);
            m_Matching = false;
        }
    }
}
