// Part of the plain stand-in for Unity's engine API: Keyframe and AnimationCurve (Hermite segments).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WeightedMode
    {
        None = 0,
        In = 1,
        Out = 2,
        Both = 3
    }

    [Serializable]
    public struct Keyframe
    {
        [SerializeField] private float m_Time;
        [SerializeField] private float m_Value;
        [SerializeField] private float m_InTangent;
        [SerializeField] private float m_OutTangent;
        [SerializeField] private int m_WeightedMode;
        [SerializeField] private float m_InWeight;
        [SerializeField] private float m_OutWeight;
        [SerializeField] private int m_TangentMode;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = inTangent;
            m_OutTangent = outTangent;
            m_WeightedMode = 0;
            m_InWeight = 1f / 3f;
            m_OutWeight = 1f / 3f;
            m_TangentMode = 0;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent, float inWeight, float outWeight)
            : this(time, value, inTangent, outTangent)
        {
            m_WeightedMode = (int)WeightedMode.Both;
            m_InWeight = inWeight;
            m_OutWeight = outWeight;
        }

        public float time { get => m_Time; set => m_Time = value; }
        public float value { get => m_Value; set => m_Value = value; }
        public float inTangent { get => m_InTangent; set => m_InTangent = value; }
        public float outTangent { get => m_OutTangent; set => m_OutTangent = value; }
        public float inWeight { get => m_InWeight; set => m_InWeight = value; }
        public float outWeight { get => m_OutWeight; set => m_OutWeight = value; }
        public WeightedMode weightedMode { get => (WeightedMode)m_WeightedMode; set => m_WeightedMode = (int)value; }

        [Obsolete("Use AnimationUtility.SetKeyLeftTangentMode, AnimationUtility.SetKeyRightTangentMode, AnimationUtility.GetKeyLeftTangentMode or AnimationUtility.GetKeyRightTangentMode instead.")]
        public int tangentMode { get => m_TangentMode; set => m_TangentMode = value; }
    }

    // Evaluates cubic Hermite segments from the keys' tangents (weights are kept but not used).
    [Serializable]
    public sealed partial class AnimationCurve : IEquatable<AnimationCurve>
    {
        [SerializeField] private Keyframe[] m_Keys;
        [SerializeField] private WrapMode m_PreWrapMode = WrapMode.ClampForever;
        [SerializeField] private WrapMode m_PostWrapMode = WrapMode.ClampForever;

        public AnimationCurve(params Keyframe[] keys)
        {
            m_Keys = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
            Sort();
        }

        public AnimationCurve() { m_Keys = new Keyframe[0]; }

        public Keyframe[] keys
        {
            get => (Keyframe[])m_Keys.Clone();
            set
            {
                m_Keys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Sort();
            }
        }

        public Keyframe this[int index] => m_Keys[index];
        public int length => m_Keys.Length;

        public WrapMode preWrapMode { get => m_PreWrapMode; set => m_PreWrapMode = value; }
        public WrapMode postWrapMode { get => m_PostWrapMode; set => m_PostWrapMode = value; }

        void Sort()
        {
            // Stable by time, so keys given at equal times keep their order.
            var indexed = new List<KeyValuePair<int, Keyframe>>();
            for (int i = 0; i < m_Keys.Length; i++) indexed.Add(new KeyValuePair<int, Keyframe>(i, m_Keys[i]));
            indexed.Sort((a, b) =>
            {
                int c = a.Value.time.CompareTo(b.Value.time);
                return c != 0 ? c : a.Key.CompareTo(b.Key);
            });
            for (int i = 0; i < indexed.Count; i++) m_Keys[i] = indexed[i].Value;
        }

        public float Evaluate(float time)
        {
            int n = m_Keys.Length;
            if (n == 0) return 0f;
            if (n == 1) return m_Keys[0].value;
            float start = m_Keys[0].time, end = m_Keys[n - 1].time;
            float span = end - start;
            if (time < start)
            {
                if (span <= 0f) return m_Keys[0].value;
                time = Wrap(time, start, span, m_PreWrapMode, true);
                if (time <= start) return m_Keys[0].value;
            }
            else if (time > end)
            {
                if (span <= 0f) return m_Keys[n - 1].value;
                time = Wrap(time, start, span, m_PostWrapMode, false);
                if (time >= end) return m_Keys[n - 1].value;
            }
            for (int i = 0; i < n - 1; i++)
            {
                Keyframe k0 = m_Keys[i], k1 = m_Keys[i + 1];
                if (time >= k0.time && time <= k1.time)
                {
                    if (time == k1.time && i + 2 < n && m_Keys[i + 2].time == k1.time) continue;
                    return EvaluateSegment(k0, k1, time);
                }
            }
            return m_Keys[n - 1].value;
        }

        static float Wrap(float time, float start, float span, WrapMode mode, bool before)
        {
            switch (mode)
            {
                case WrapMode.Loop:
                    return start + Mathf.Repeat(time - start, span);
                case WrapMode.PingPong:
                    return start + Mathf.PingPong(time - start, span);
                default:
                    return before ? start : start + span;
            }
        }

        static float EvaluateSegment(Keyframe k0, Keyframe k1, float time)
        {
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
            float t = (time - k0.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f;
            float h10 = t3 - 2f * t2 + t;
            float h01 = -2f * t3 + 3f * t2;
            float h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }

        // Adds a key with smooth tangents; returns its index, or -1 if a key already sits at that time.
        public int AddKey(float time, float value)
        {
            var key = new Keyframe(time, value);
            int index = AddKey(key);
            if (index >= 0) SmoothTangents(index, 0f);
            return index;
        }

        public int AddKey(Keyframe key)
        {
            for (int i = 0; i < m_Keys.Length; i++)
            {
                if (m_Keys[i].time == key.time) return -1;
            }
            var list = new List<Keyframe>(m_Keys);
            int index = 0;
            while (index < list.Count && list[index].time < key.time) index++;
            list.Insert(index, key);
            m_Keys = list.ToArray();
            return index;
        }

        public int MoveKey(int index, Keyframe key)
        {
            if (index < 0 || index >= m_Keys.Length) throw new ArgumentException("Index out of bounds.");
            RemoveKey(index);
            int newIndex = AddKey(key);
            if (newIndex == -1)
            {
                // A key already sits at that time: replace it, as Unity does.
                for (int i = 0; i < m_Keys.Length; i++)
                {
                    if (m_Keys[i].time == key.time)
                    {
                        m_Keys[i] = key;
                        return i;
                    }
                }
            }
            return newIndex;
        }

        public void RemoveKey(int index)
        {
            if (index < 0 || index >= m_Keys.Length) throw new ArgumentException("Index out of bounds.");
            var list = new List<Keyframe>(m_Keys);
            list.RemoveAt(index);
            m_Keys = list.ToArray();
        }

        /// <summary>
        /// The weight argument is not used here: the tangent is always the mean of the slopes to
        /// both neighbours, or the one slope for an end key. Unity applies the given smoothing
        /// weight.
        /// </summary>
        public void SmoothTangents(int index, float weight)
        {
            if (index < 0 || index >= m_Keys.Length) return;
            Keyframe k = m_Keys[index];
            float tangent = 0f;
            bool hasPrev = index > 0, hasNext = index < m_Keys.Length - 1;
            if (hasPrev && hasNext)
            {
                Keyframe p = m_Keys[index - 1], nx = m_Keys[index + 1];
                float dtp = k.time - p.time, dtn = nx.time - k.time;
                float sp = dtp > 0f ? (k.value - p.value) / dtp : 0f;
                float sn = dtn > 0f ? (nx.value - k.value) / dtn : 0f;
                tangent = (sp + sn) * 0.5f;
            }
            else if (hasPrev)
            {
                Keyframe p = m_Keys[index - 1];
                float dt = k.time - p.time;
                tangent = dt > 0f ? (k.value - p.value) / dt : 0f;
            }
            else if (hasNext)
            {
                Keyframe nx = m_Keys[index + 1];
                float dt = nx.time - k.time;
                tangent = dt > 0f ? (nx.value - k.value) / dt : 0f;
            }
            k.inTangent = tangent;
            k.outTangent = tangent;
            m_Keys[index] = k;
        }

        public void ClearKeys() { m_Keys = new Keyframe[0]; }

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) => Linear(timeStart, value, timeEnd, value);

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }

        public bool Equals(AnimationCurve other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (m_PreWrapMode != other.m_PreWrapMode || m_PostWrapMode != other.m_PostWrapMode) return false;
            if (m_Keys.Length != other.m_Keys.Length) return false;
            for (int i = 0; i < m_Keys.Length; i++)
            {
                if (!m_Keys[i].Equals(other.m_Keys[i])) return false;
            }
            return true;
        }

        public override bool Equals(object o) => o is AnimationCurve c && Equals(c);

        public override int GetHashCode()
        {
            int hash = m_Keys.Length;
            foreach (Keyframe k in m_Keys) hash = hash * 31 + k.time.GetHashCode() ^ k.value.GetHashCode();
            return hash;
        }
    }
}
