/*
 * Reveals a UI mesh one quad, or letter, at a time by zeroing the alpha of quads not yet reached.
 * Play resets progress, and Update adds elapsed time and dirties the graphic each frame so
 * ModifyMesh recomputes how many quads are visible. Once all quads are shown, playback stops. A
 * negative progress means show everything.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.Effects
{
    [AddComponentMenu("elbeRo/UI/UGUI/Effects/Typewriter Effect")]
    public class TypewriterText : BaseMeshEffect
    {
        [SerializeField]
        private float secondsPerLetter = 0.005f;

        [SerializeField]
        private bool playOnAwake;

        /// <summary>
        /// Seconds of playback so far; -1 means not playing, in which case every letter is visible.
        /// </summary>
        private float currentProgress = -1f;
        private bool isPlaying;
        private Graphic cachedGraphic;

        public bool IsPlaying
        {
            get
            {
                return isPlaying;
            }
        }

        /// <summary>
        /// Looked up lazily; the Unity bool check also triggers a fresh lookup after the cached
        /// component is destroyed.
        /// </summary>
        private Graphic Graphic
        {
            get
            {
                if (!cachedGraphic)
                    cachedGraphic = GetComponent<Graphic>();
                return cachedGraphic;
            }
        }

        public float Speed
        {
            get
            {
                return secondsPerLetter;
            }

            set
            {
                secondsPerLetter = value;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            if (playOnAwake)
                Play();
        }

        public void Play()
        {
            isPlaying = true;
            currentProgress = 0f;
        }

        /// <summary>
        /// Only stores the value; it is applied at the next mesh rebuild and does not start
        /// playback.
        /// </summary>
        public void SetProgress(float progress)
        {
            currentProgress = progress;
        }

        public void Stop()
        {
            StopInternal();
            Graphic.SetVerticesDirty();
        }

        void Update()
        {
            if (IsPlaying)
            {
                currentProgress += Time.deltaTime;
                Graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            int letterCount = vh.currentVertCount / 4;

            // Example: at progress 0.012 with 0.005 seconds per letter, floor(2.4) gives 2 visible
            // letters, capped at the letter count.
            int increments = currentProgress < 0 ? letterCount : Mathf.Min(Mathf.FloorToInt(currentProgress / secondsPerLetter), letterCount);

            for (int i = 0; i < vh.currentVertCount; i += 4)
            {
                int letterIndex = i / 4;
                float alpha = letterIndex < increments ? 1.0f : 0.0f;
                for (int j = 0; j < 4; j++)
                {
                    int vIndex = i + j;
                    UIVertex v = new UIVertex();
                    vh.PopulateUIVertex(ref v, vIndex);
                    SetAlpha(ref v, alpha);
                    vh.SetUIVertex(v, vIndex);
                }
            }

            // Resetting progress to -1 keeps later rebuilds showing the full text.
            if (increments >= letterCount)
                StopInternal();
        }

        private void StopInternal()
        {
            isPlaying = false;
            currentProgress = -1;
        }

        private void SetAlpha(ref UIVertex vertex, float alpha)
        {
            // Scales the existing alpha rather than replacing it, so 0 hides the vertex and 1
            // keeps its alpha.
            vertex.color = new Color32(vertex.color.r, vertex.color.g, vertex.color.b, (byte)((alpha * vertex.color.a)));
        }
    }
}
