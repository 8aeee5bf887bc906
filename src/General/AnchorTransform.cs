/*
 * Component that copies a target's position, rotation or scale, in any mix chosen by a flag mask,
 * onto its own transform during the Update, FixedUpdate or LateUpdate step picked; in the editor
 * it follows the target every Update.
 */
using System;
using UnityEngine;
using elbeRo.Attributes;

namespace elbeRo.General
{
    /// <summary>
    /// Anchors a transform to some target transform
    /// </summary>
    [AddComponentMenu("elbeRo/General/AnchorTransform")]
    [ExecuteInEditMode]
    public class AnchorTransform : CachedMonoBehaviour
    {
        /// <summary>
        /// Bit values combine; for example Position | Scale = 6 copies position and scale but
        /// leaves rotation alone.
        /// </summary>
        [Flags]
        public enum AnchorType
        {
            Rotation = 1,
            Position = 2,
            Scale = 4
        }

        public enum UpdateType
        {
            Update,
            FixedUpdate,
            LateUpdate
        }

        public Transform target;

        [EnumFlagMask]
        public AnchorType linkType;
        public UpdateType updateType = UpdateType.Update;

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void Update()
        {
            // always update in the editor even when updateType is not Update
            // this is for proper behaviour when editing things in the editor
            if (updateType == UpdateType.Update || !Application.isPlaying)
            {
                UpdateAnchor();
            }
        }

        protected virtual void FixedUpdate()
        {
            // Play mode only, so edit-mode updates come from Update alone.
            if (updateType == UpdateType.FixedUpdate && Application.isPlaying)
            {
                UpdateAnchor();
            }
        }

        protected virtual void LateUpdate()
        {
            if (updateType == UpdateType.LateUpdate && Application.isPlaying)
            {
                UpdateAnchor();
            }
        }

        protected virtual void UpdateAnchor()
        {
            // Unity's bool check skips unassigned or destroyed targets, leaving this transform as
            // it was.
            if (target)
            {
                // anchor position
                if ((linkType & AnchorTransform.AnchorType.Position) == AnchorTransform.AnchorType.Position)
                {
                    transform.position = target.position;
                }

                // anchor rotation
                if ((linkType & AnchorTransform.AnchorType.Rotation) == AnchorTransform.AnchorType.Rotation)
                {
                    transform.rotation = target.rotation;
                }

                // anchor scale
                if ((linkType & AnchorTransform.AnchorType.Scale) == AnchorTransform.AnchorType.Scale)
                {
                    // The target's world scale goes into local scale, so the two match in the
                    // world only when this object's parents are unscaled.
                    transform.localScale = target.lossyScale;
                }
            }
        }
    }
}
