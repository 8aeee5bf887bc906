/*
 * Bends a two-bone limb each frame, after animation, so that the wrist reaches a target transform.
 * Bone lengths are measured from the pose at Awake and measured again at Start. LateUpdate aims
 * the upper arm at the target, using elbowWeight as the bend direction, then sets the elbow and
 * shoulder angles from the law of cosines.
 */
using UnityEngine;

namespace elbeRo.Animation
{
    [AddComponentMenu("elbeRo/Animation/Animation: InverseKinematicLimb")]
    public class InverseKinematicLimb : elbeRo.General.CachedMonoBehaviour
    {
        #region Fields	
        [SerializeField]
        private Transform target;
        [SerializeField]
        private Transform upperArm;
        [SerializeField]
        private Transform forearm;
        [SerializeField]
        private Transform wrist;
        [SerializeField]
        private Transform elbowWeight;
        [SerializeField]
        private Transform offset;

        private float foreArmLength;
        private float upperArmLength;
        #endregion

        #region Properties
        public Transform Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }
        #endregion

        #region Methods
        protected override void Awake()
        {
            if (wrist && forearm && upperArm)
            {
                upperArmLength = Vector3.Distance(upperArm.position, forearm.position);
                foreArmLength = Vector3.Distance(wrist.position, forearm.position);
            }
        }
        void Start()
        {
            if (wrist && forearm && upperArm)
            {
                upperArmLength = Vector3.Distance(upperArm.position, forearm.position);
                foreArmLength = Vector3.Distance(wrist.position, forearm.position);
            }
        }

        void LateUpdate()
        {
            if (!wrist || !upperArm || !target)
                return;
            var newTarget = target.position;
            if (offset)
            {
                // Moves the target by the wrist-to-offset vector, so the offset point rather than
                // the wrist lands on the target.
                newTarget = newTarget + (wrist.position - offset.position);
            }
            var upperArmtargetDistance = Vector3.Distance(newTarget, upperArm.position);
            var newElbowRotation = Quaternion.identity;
            var rotation = Quaternion.identity;
            // The up hint toward elbowWeight sets the plane in which the elbow bends.
            rotation.SetLookRotation(newTarget - upperArm.position, elbowWeight.position - upperArm.position);

            // The out-of-reach cases come first so that in the last branch the cosine terms stay
            // between -1 and 1 and Asin stays defined. A target too close folds the forearm fully
            // (180); a target too far straightens it (0).
            if (Mathf.Abs(upperArmLength - foreArmLength) > upperArmtargetDistance)
            {
                var newRotation = forearm.localEulerAngles;
                newRotation.z = 180;
                forearm.localEulerAngles = newRotation;
                newElbowRotation.eulerAngles = new Vector3(0, -270, 0);
            }
            else if (Mathf.Abs(upperArmLength + foreArmLength) < upperArmtargetDistance)
            {
                var newRotation = forearm.localEulerAngles;
                newRotation.z = 0;
                forearm.localEulerAngles = newRotation;
                newElbowRotation.eulerAngles = new Vector3(0, -270, 0);
            }
            else
            {
                var newRotation = forearm.localEulerAngles;
                // Asin of the cosine of elbow angle C gives 90 minus C degrees, so z becomes 180
                // minus C. With both bones 1 long and a target distance of √2, the term is 0 and z
                // is 90.
                newRotation.z = Mathf.Asin((upperArmLength * upperArmLength + foreArmLength * foreArmLength - upperArmtargetDistance * upperArmtargetDistance) / (2 * upperArmLength * foreArmLength)) * Mathf.Rad2Deg + 90;
                forearm.localEulerAngles = newRotation;
                // The shoulder term is the cosine of the angle between the target line and the
                // upper arm. In the same example it is about 0.707, which gives 45 - 90 = -45.
                newElbowRotation.eulerAngles = new Vector3(0, -270, Mathf.Asin((upperArmtargetDistance * upperArmtargetDistance + upperArmLength * upperArmLength - foreArmLength * foreArmLength) / (2 * upperArmtargetDistance * upperArmLength)) * Mathf.Rad2Deg - 90);
            }
            // The bend is applied after aiming, in the frame of the look rotation.
            upperArm.rotation = rotation * newElbowRotation;
        }
        #endregion
    }
}
