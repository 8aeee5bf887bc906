/*
 * Tests the Animator actions, conditions and animation components of the state machine against the
 * engine API. Each state machine test builds an asset with AssetBuilder and spawns it on a
 * GameObject that also carries an Animator whose controller holds the given states. It then
 * advances frames with PlayerLoop.Step and switches states with runner.Play. Actions and
 * conditions are set up through Fields, which points each at the Self object and then applies
 * name/value pairs; Get actions write into parameters named after their type, which the runner
 * reads back. Expected numbers take each step as 1/60 second, as in 3f/60f after three recorded
 * steps. The last three tests put components and StateMachineBehaviours on a body directly, with
 * no state machine.
 */
using System.Linq;
using elbeRo.Animation;
using elbeRo.Animation.Animator;
using elbeRo.Animation.Animator.StateMachineBehaviours;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.GameObjectStateMachine.Transitions;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;
using Anim = elbeRo.StateMachine.Actions.Animator;
using AnimParams = elbeRo.StateMachine.Actions.Animator.Parameters;
using Cond = elbeRo.StateMachine.Conditions.Animator;

namespace elbeRo.Tests
{
	public class AnimatorTests : EngineTest
	{
		// The host's part: a controller state with its full path, layer, clip length, root speed and behaviours.
		static RuntimeAnimatorController.State AnimState(string name, int layer = 0, float length = 1f, Vector3 speed = default, params StateMachineBehaviour[] behaviours)
		{
			// The clip is named after the text past the first dot, so "Base Layer.Walk" gives
			// "Walk", the name GetCurrentClipName reads later. A name without a dot is kept whole,
			// since IndexOf gives -1 and the substring then starts at 0.
			AnimationClip clip = new AnimationClip { name = name.Substring(name.IndexOf('.') + 1) };
			// The length turns step counts into normalizedTime. The tests below read the average
			// speed back as the root's velocity, e.g. 3 a second along z for Run and Walk.
			AssetBuilder.Set(clip, "m_Length", length);
			AssetBuilder.Set(clip, "m_AverageSpeed", speed);
			return new RuntimeAnimatorController.State { name = name, layer = layer, clip = clip, behaviours = behaviours };
		}

		static Animator AddAnimator(GameObject gameObject, params RuntimeAnimatorController.State[] states)
		{
			RuntimeAnimatorController controller = new RuntimeAnimatorController();
			// The states keep their listed order in the controller, and the first one plays from
			// the start: Pick in the behaviour test sets its trigger without ever being played.
			AssetBuilder.Set(controller, "m_States", states);
			Animator animator = gameObject.AddComponent<Animator>();
			animator.runtimeAnimatorController = controller;
			return animator;
		}

		// Runs the state machine on a GameObject that also has an Animator with those states.
		static Animator Run(AssetBuilder asset, out GameObjectRuntime runner, params RuntimeAnimatorController.State[] states)
		{
			Animator animator = null;
			// The animator is assigned inside the edit callback, so it is non-null here only
			// because Spawn runs that callback before returning.
			runner = Spawn(asset.Controller, edit: r => animator = AddAnimator(r.gameObject, states));
			return animator;
		}

		// An action or condition on the Self object, with its fields given as name/value pairs.
		static T Fields<T>(AssetBuilder asset, T target, object[] fields) where T : Object
		{
			// Each action or condition first gets its gameObject field pointed at the asset's Self
			// parameter, so it works on the spawned object's own Animator; a "gameObject" pair
			// among the fields would replace that.
			AssetBuilder.Set(target, "gameObject", AssetBuilder.Ref<GameObjectParameter>(asset.Self));
			// Fields are read two at a time, so {"speed", 2f} sets one field. An odd-length array
			// throws IndexOutOfRangeException at fields[i + 1], and a name that is not a string
			// throws InvalidCastException.
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(target, (string)fields[i], fields[i + 1]);
			return target;
		}

		/// <summary>
		/// The new action is returned so that Read can set one more field on it after the listed
		/// ones.
		/// </summary>
		static T Act<T>(AssetBuilder asset, State state, params object[] fields) where T : SerializedAction => Fields(asset, asset.Action<T>(state), fields);

		static void When<T>(AssetBuilder asset, Transition transition, params object[] fields) where T : elbeRo.StateMachine.Conditions.SerializedCondition
		{
			Fields(asset, asset.Condition<T>(transition), fields);
		}

		// A Get action that writes into a new state machine parameter named after the action.
		static void Read<T, P>(AssetBuilder asset, State state, string field, ParameterType type, params object[] fields) where T : SerializedAction where P : AbstractParameter
		{
			// The parameter is named typeof(T).Name, e.g. "GetPlaybackTime", which is the key
			// later passed to runner.GetFloat and its siblings.
			AssetBuilder.Set(Act<T>(asset, state, fields), field, AssetBuilder.Ref<P>(asset.Parameter(typeof(T).Name, type)));
		}

		/// <summary>
		/// Normalized time of the state playing on layer 0, where 1 is one full clip length.
		/// </summary>
		static float Time0(Animator animator) => animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

		[Fact]
		public void PlayCrossFadeSpeedLayerWeightUpdateModeAndRootMotion()
		{
			AssetBuilder asset = new AssetBuilder("Playback");
			State play = asset.State("Play");
			// With useTime, the Play action starts Run at 0.25 of its 2-second clip, that is 0.5
			// seconds in.
			Act<Anim.Play>(asset, play, "stateName", (StringParameter)"Run", "useTime", true, "normalizedTime", 0.25f);
			Act<Anim.SetSpeed>(asset, play, "speed", (FloatParameter)2f);
			Act<Anim.SetLayerWeight>(asset, play, "layer", (IntParameter)1, "weight", (FloatParameter)0.5f);
			// The unscaled update mode is what keeps the clip advancing below after timeScale is
			// set to 0.
			Act<Anim.SetUpdateMode>(asset, play, "updateMode", AnimatorUpdateMode.UnscaledTime);
			Act<Anim.SetApplyRootMotion>(asset, play, "applyRootMotion", (BoolParameter)true);
			Act<Anim.ApplyBuiltinRootMotion>(asset, asset.State("Move"));
			Act<Anim.CrossFade>(asset, asset.State("Fade"), "stateName", (StringParameter)"Idle", "transitionDuration", (FloatParameter)0.5f);
			State fixedTime = asset.State("FixedTime");
			Act<Anim.PlayInFixedTime>(asset, fixedTime, "stateName", (StringParameter)"Arms.Wave", "layer", 1, "useTime", true, "fixedTime", (FloatParameter)0.5f);
			Act<Anim.CrossFadeInFixedTime>(asset, fixedTime, "stateName", (StringParameter)"Base Layer.Run", "layer", (IntParameter)0,
				"transitionDuration", (FloatParameter)0.25f, "fixedTime", (FloatParameter)0.5f);
			Animator animator = Run(asset, out GameObjectRuntime runner,
				AnimState("Base Layer.Idle"), AnimState("Base Layer.Run", length: 2f, speed: new Vector3(0, 0, 3)), AnimState("Arms.Wave", 1));

			UnityEngine.Time.timeScale = 0f;
			PlayerLoop.Step();
			Assert.Equal(Animator.StringToHash("Base Layer.Run"), animator.GetCurrentAnimatorStateInfo(0).fullPathHash);
			// (0.5 + 2/60) / 2 ≈ 0.2667 is 0.5 seconds from the start offset, plus one 1/60-second
			// step at speed 2, over the 2-second clip.
			Assert.Equal((0.5f + 2f / 60f) / 2f, Time0(animator), 4);
			Assert.Equal(2f, animator.speed);
			Assert.Equal(0.5f, animator.GetLayerWeight(1));
			// There are two layers because Arms.Wave sits on layer 1, beside the Base Layer states
			// on layer 0.
			Assert.Equal(2, animator.layerCount);
			// The runtime's OnAnimatorMove takes over root motion: nothing moves until a state applies it.
			Assert.Equal(Vector3.zero, runner.transform.position);

			runner.Play("Move");
			PlayerLoop.Step(2);
			// Move applies the built-in root motion. Two steps of 1/60 at speed 2, through Run's 3
			// a second along z, give 3 × 2 × 2/60 = 0.2.
			Assert.Equal(0.2f, runner.transform.position.z, 4);

			runner.Play("Fade");
			PlayerLoop.Step();
			Assert.True(animator.IsInTransition(0));
			// After one step the cross-fade is under way but Run is still the current state; Idle
			// becomes current only once the fade is over.
			Assert.Equal(Animator.StringToHash("Base Layer.Run"), animator.GetCurrentAnimatorStateInfo(0).fullPathHash);
			// Thirty steps at speed 2 are one second of animator time, enough for the 0.5 fade to
			// end.
			PlayerLoop.Step(30);
			Assert.False(animator.IsInTransition(0));
			Assert.Equal(Animator.StringToHash("Base Layer.Idle"), animator.GetCurrentAnimatorStateInfo(0).fullPathHash);

			runner.Play("FixedTime");
			PlayerLoop.Step(9);
			// Layer 1 restarts Wave 0.5 seconds into its 1-second clip and moves 9 × 2/60 = 0.3
			// more, giving 0.8.
			Assert.Equal(0.5f + 9f / 30f, animator.GetCurrentAnimatorStateInfo(1).normalizedTime, 4);
			Assert.Equal(Animator.StringToHash("Base Layer.Run"), animator.GetCurrentAnimatorStateInfo(0).fullPathHash);
			// Layer 0 went back to Run at a fixed 0.5 seconds. With the same 0.3 added, over the
			// 2-second clip, that gives (0.5 + 0.3) / 2 = 0.4.
			Assert.Equal((0.5f + 9f / 30f) / 2f, Time0(animator), 4);
		}

		[Fact]
		public void UpdateEveryFrameAndRecordingPlayback()
		{
			AssetBuilder asset = new AssetBuilder("Recorder");
			asset.State("Idle");
			// Manual calls Update with 0.25 seconds on entry and again every frame.
			Act<Anim.Update>(asset, asset.State("Manual"), "deltaTime", (FloatParameter)0.25f, "everyFrame", true);
			Act<Anim.StartRecording>(asset, asset.State("Record"), "frameCount", (IntParameter)0);
			State replay = asset.State("Replay");
			Act<Anim.StopRecording>(asset, replay);
			Act<Anim.StartPlayback>(asset, replay);
			Act<Anim.SetPlaybackTime>(asset, replay, "playbackTime", (FloatParameter)5f);
			Read<Anim.GetPlaybackTime, FloatParameter>(asset, replay, "playbackTime", ParameterType.Float);
			Act<Anim.StopPlayback>(asset, asset.State("Live"));
			Animator animator = Run(asset, out GameObjectRuntime runner, AnimState("Base Layer.Idle", length: 4f));
			PlayerLoop.Step();

			float start = Time0(animator);
			runner.Play("Manual");
			// runner.Play runs the entered state's actions before it returns. With no step at all,
			// Update has already moved 0.25 / 4 = 0.0625 of the 4-second clip.
			Assert.Equal(start + 0.25f / 4f, Time0(animator), 4);
			PlayerLoop.Step();
			// One step adds the frame's own 1/60 and another 0.25 from the every-frame Update,
			// giving start + (0.25 + 0.25 + 1/60) / 4.
			Assert.Equal(start + (0.5f + 1f / 60f) / 4f, Time0(animator), 4);

			runner.Play("Record");
			Assert.Equal(AnimatorRecorderMode.Record, animator.recorderMode);
			PlayerLoop.Step(3);
			runner.Play("Replay");
			Assert.Equal(AnimatorRecorderMode.Playback, animator.recorderMode);
			// SetPlaybackTime asked for 5 seconds, yet GetPlaybackTime reads 3/60, the span of the
			// three recorded steps.
			Assert.Equal(3f / 60f, runner.GetFloat("GetPlaybackTime"), 4);
			float frozen = Time0(animator);
			PlayerLoop.Step();
			// This is an exact comparison: during playback a step leaves normalized time exactly
			// where it was.
			Assert.Equal(frozen, Time0(animator));

			runner.Play("Live");
			PlayerLoop.Step();
			Assert.Equal(AnimatorRecorderMode.Offline, animator.recorderMode);
			// Leaving playback returns the recorder to Offline, and the clip moves on past the
			// frozen time.
			Assert.True(Time0(animator) > frozen);
		}

		[Fact]
		public void ParameterActionsOnceAndEveryFrame_TriggersStayUntilReset_DampedFloat()
		{
			AssetBuilder asset = new AssetBuilder("Parameters");
			State set = asset.State("Set");
			// No Play is needed here: Set, the first state added, is already running, as the
			// assertions after three steps show.
			Act<AnimParams.SetBool>(asset, set, "parameterName", (StringParameter)"Walk", "value", (BoolParameter)true);
			Act<AnimParams.SetFloat>(asset, set, "parameterName", (StringParameter)"Speed", "value", (FloatParameter)1.5f, "everyFame", true);
			Act<AnimParams.SetInt>(asset, set, "parameterName", (StringParameter)"Count", "value", (IntParameter)3);
			Act<AnimParams.SetTrigger>(asset, set, "parameterName", (StringParameter)"Jump");
			State get = asset.State("Get");
			Read<AnimParams.GetBool, BoolParameter>(asset, get, "result", ParameterType.Bool, "parameterName", (StringParameter)"Walk");
			Read<AnimParams.GetFloat, FloatParameter>(asset, get, "result", ParameterType.Float, "parameterName", (StringParameter)"Speed", "everyFame", true);
			Read<AnimParams.GetInt, IntParameter>(asset, get, "result", ParameterType.Int, "parameterName", (StringParameter)"Count");
			Act<AnimParams.ResetTrigger>(asset, get, "parameterName", (StringParameter)"Jump");
			Animator animator = Run(asset, out GameObjectRuntime runner, AnimState("Base Layer.Idle"));
			int speed = Animator.StringToHash("Speed"), jump = Animator.StringToHash("Jump");

			// Speed is cleared here, so the 1.5 read after three steps was written by the
			// every-frame SetFloat during those steps.
			animator.SetFloat(speed, 0f);
			PlayerLoop.Step(3);
			Assert.Equal(1.5f, animator.GetFloat(speed));
			Assert.True(animator.GetBool(Animator.StringToHash("Walk")));
			Assert.Equal(3, animator.GetInteger(Animator.StringToHash("Count")));
			// Jump is still set after three steps, because nothing here consumes the trigger; only
			// the ResetTrigger in Get clears it.
			Assert.True(animator.GetBool(jump));

			runner.Play("Get");
			// Get's reads and its reset run on entry, so the bool and the int are there, and Jump
			// is false, before any step.
			Assert.True(runner.GetBool("GetBool"));
			Assert.Equal(3, runner.GetInt("GetInt"));
			Assert.False(animator.GetBool(jump));
			animator.SetFloat(speed, 4f);
			PlayerLoop.Step();
			// The every-frame GetFloat picks up a value changed after entry: the 4 set above is
			// read after one step.
			Assert.Equal(4f, runner.GetFloat("GetFloat"));

			// Damped: each call moves part of the way by its delta time; no damp time jumps to the value.
			animator.SetFloat(speed, 0f, 0.5f, 0.1f);
			// One call from 4 toward 0, with damp time 0.5 and delta 0.1, lands between the two
			// ends; the range only checks that part of the way was moved.
			Assert.InRange(animator.GetFloat(speed), 1f, 3.9f);
			for (int i = 0; i < 40; i++) animator.SetFloat(speed, 0f, 0.5f, 0.1f);
			// Forty more calls of 0.1 seconds make 4 seconds, eight damp times, which leaves the
			// value at 0 to two decimals.
			Assert.Equal(0f, animator.GetFloat(speed), 2);
			animator.SetFloat(speed, 2f, 0f, 0.1f);
			Assert.Equal(2f, animator.GetFloat(speed), 3);
		}

		[Fact]
		public void IKBodyBoneAndTargetValuesAreSetAndReadBack()
		{
			AssetBuilder asset = new AssetBuilder("Pose");
			Avatar avatar = new Avatar();
			AssetBuilder.Set(avatar, "m_IsHuman", true);
			// The bone-name table is sized by HumanBodyBones.LastBone and names only Head, as
			// "HeadBone". GetBoneTransform later finds the child with that name.
			string[] bones = new string[(int)HumanBodyBones.LastBone];
			bones[(int)HumanBodyBones.Head] = "HeadBone";
			AssetBuilder.Set(avatar, "m_HumanBoneNames", bones);
			// One 90-degree yaw is reused for the IK, body, bone and root rotations, so each read
			// can be compared to it.
			Quaternion turn = Quaternion.Euler(0, 90, 0);
			asset.State("Idle");
			State pose = asset.State("Pose");
			Act<Anim.SetAvatar>(asset, pose, "avatar", (ObjectParameter)avatar);
			Act<Anim.SetIKPosition>(asset, pose, "goal", AvatarIKGoal.LeftHand, "position", (Vector3Parameter)new Vector3(1, 2, 3));
			Act<Anim.SetIKPositionWeight>(asset, pose, "goal", AvatarIKGoal.LeftHand, "weight", (FloatParameter)0.5f);
			Act<Anim.SetIKRotation>(asset, pose, "goal", AvatarIKGoal.LeftHand, "rotation", (QuaternionParameter)turn);
			Act<Anim.SetIKRotationWeight>(asset, pose, "goal", AvatarIKGoal.LeftHand, "weight", (FloatParameter)0.25f);
			Act<Anim.SetIKHintPosition>(asset, pose, "hint", AvatarIKHint.LeftElbow, "position", (Vector3Parameter)Vector3.up);
			Act<Anim.SetIKHintPositionWeight>(asset, pose, "hint", AvatarIKHint.LeftElbow, "weight", (FloatParameter)0.75f);
			Act<Anim.SetLookAtPosition>(asset, pose, "position", (Vector3Parameter)Vector3.forward);
			Act<Anim.SetLookAtWeight>(asset, pose, "weight", (FloatParameter)1f);
			Act<Anim.SetBodyPosition>(asset, pose, "bodyPosition", (Vector3Parameter)Vector3.up);
			Act<Anim.SetBodyRotation>(asset, pose, "bodyRotation", (QuaternionParameter)turn);
			Act<Anim.SetFeetPivotActive>(asset, pose, "feetPivotActive", (FloatParameter)1f);
			Act<Anim.SetStabilizeFeet>(asset, pose, "stabilizeFeet", (BoolParameter)true);
			Act<Anim.SetLinearVelocityBlending>(asset, pose, "linearVelocityBlending", (BoolParameter)true);
			Act<Anim.SetTarget>(asset, pose, "avatarTarget", AvatarTarget.LeftHand);
			// The bone rotation goes in a field named bodyRotation; the Head bone is expected to
			// take it once a step has run.
			Act<Anim.SetBoneLocalRotation>(asset, pose, "boneId", HumanBodyBones.Head, "bodyRotation", (QuaternionParameter)turn);
			// Root position and rotation are set and read in the same state. The reads already see
			// (5, 0, 0) and the turn right after Play, with no step.
			Act<Anim.SetRootPosition>(asset, pose, "rootPosition", (Vector3Parameter)new Vector3(5, 0, 0));
			Read<Anim.GetRootPosition, Vector3Parameter>(asset, pose, "rootPosition", ParameterType.Vector3);
			Act<Anim.SetRootRotation>(asset, pose, "rootRotation", (QuaternionParameter)turn);
			Read<Anim.GetRootRotation, QuaternionParameter>(asset, pose, "rootRotation", ParameterType.Quaternion);
			State read = asset.State("Read");
			Read<Anim.GetIKPosition, Vector3Parameter>(asset, read, "position", ParameterType.Vector3, "goal", AvatarIKGoal.LeftHand);
			Read<Anim.GetIKPositionWeight, FloatParameter>(asset, read, "weight", ParameterType.Float, "goal", AvatarIKGoal.LeftHand);
			Read<Anim.GetIKHintPosition, Vector3Parameter>(asset, read, "position", ParameterType.Vector3, "hint", AvatarIKHint.LeftElbow);
			Read<Anim.GetIKHintPositionWeight, FloatParameter>(asset, read, "weight", ParameterType.Float, "hint", AvatarIKHint.LeftElbow);
			Read<Anim.GetBodyPosition, Vector3Parameter>(asset, read, "bodyPosition", ParameterType.Vector3);
			Read<Anim.GetBodyRotation, QuaternionParameter>(asset, read, "bodyRotation", ParameterType.Quaternion);
			Read<Anim.GetTargetPosition, Vector3Parameter>(asset, read, "targetPosition", ParameterType.Vector3);
			Read<Anim.GetTargetRotation, QuaternionParameter>(asset, read, "targetRotation", ParameterType.Quaternion);
			Read<Anim.GetBoneTransform, GameObjectParameter>(asset, read, "boneTransform", ParameterType.GameObject, "boneId", HumanBodyBones.Head);
			Read<Anim.GetFeetPivotActive, FloatParameter>(asset, read, "feetPivotActive", ParameterType.Float);
			Read<Anim.GetStabilizeFeet, BoolParameter>(asset, read, "stabilizeFeet", ParameterType.Bool);
			Read<Anim.GetLinearVelocityBlending, BoolParameter>(asset, read, "linearVelocityBlending", ParameterType.Bool);
			Read<Anim.GetAvatar, ObjectParameter>(asset, read, "result", ParameterType.Object);
			Read<Anim.GetLayerCount, FloatParameter>(asset, read, "layerCount", ParameterType.Float);
			Read<Anim.GetSpeed, FloatParameter>(asset, read, "speed", ParameterType.Float);
			Read<Anim.GetPlayingState, IntParameter>(asset, read, "result", ParameterType.Int);
			Read<Anim.GetCurrentClipName, StringParameter>(asset, read, "clipName", ParameterType.String);
			Read<Anim.GetVelocity, Vector3Parameter>(asset, read, "velocity", ParameterType.Vector3);
			Read<Anim.GetDeltaPosition, Vector3Parameter>(asset, read, "deltaPosition", ParameterType.Vector3);
			Read<Anim.GetDeltaRotation, QuaternionParameter>(asset, read, "deltaRotation", ParameterType.Quaternion);
			Read<Anim.GetAngularVelocity, Vector3Parameter>(asset, read, "result", ParameterType.Vector3);
			Read<Anim.GetHumanScale, FloatParameter>(asset, read, "humanScale", ParameterType.Float);
			Read<Anim.GetGravityWeight, FloatParameter>(asset, read, "feetPivotActive", ParameterType.Float);
			Read<Anim.GetPivotWeight, FloatParameter>(asset, read, "pivotWeight", ParameterType.Float);
			Read<Anim.GetPivotPosition, Vector3Parameter>(asset, read, "pivotPosition", ParameterType.Vector3);
			Read<Anim.GetLeftFeetBottomHeight, FloatParameter>(asset, read, "bottomHeight", ParameterType.Float);
			Read<Anim.GetRightFeetBottomHeight, FloatParameter>(asset, read, "bottomHeight", ParameterType.Float);
			// Walk moves 3 a second along z, which GetVelocity and GetDeltaPosition report below.
			Animator animator = Run(asset, out GameObjectRuntime runner, AnimState("Base Layer.Walk", speed: new Vector3(0, 0, 3)));
			// The bone object is made after spawning and parented to the runner, where
			// GetBoneTransform finds it by the name "HeadBone".
			GameObject head = new GameObject("HeadBone");
			head.transform.parent = runner.transform;
			runner.Play("Pose");
			Assert.Equal(new Vector3(5, 0, 0), runner.GetVector3("GetRootPosition"));
			Assert.Equal(turn, runner.GetQuaternion("GetRootRotation"));
			PlayerLoop.Step();
			// The step lets the bone rotation take effect; the check allows 0.01 degrees.
			Assert.True(Quaternion.Angle(turn, head.transform.localRotation) < 0.01f);
			// Read runs all of its getters on entry, so they see the values the Pose state set.
			runner.Play("Read");

			Assert.Equal(new Vector3(1, 2, 3), runner.GetVector3("GetIKPosition"));
			Assert.Equal(0.5f, runner.GetFloat("GetIKPositionWeight"));
			// The rotation weight is checked on the animator itself, since no action above reads
			// it.
			Assert.Equal(0.25f, animator.GetIKRotationWeight(AvatarIKGoal.LeftHand));
			Assert.Equal(Vector3.up, runner.GetVector3("GetIKHintPosition"));
			Assert.Equal(0.75f, runner.GetFloat("GetIKHintPositionWeight"));
			Assert.Equal(Vector3.up, runner.GetVector3("GetBodyPosition"));
			Assert.Equal(turn, runner.GetQuaternion("GetBodyRotation"));
			// The target position and rotation match the left-hand IK goal, which SetTarget chose
			// as the avatar target.
			Assert.Equal(new Vector3(1, 2, 3), runner.GetVector3("GetTargetPosition"));
			Assert.Equal(turn, runner.GetQuaternion("GetTargetRotation"));
			Assert.Same(head, runner.GetObject("GetBoneTransform"));
			Assert.Equal(1f, runner.GetFloat("GetFeetPivotActive"));
			Assert.True(runner.GetBool("GetStabilizeFeet") && runner.GetBool("GetLinearVelocityBlending"));
			Assert.Same(avatar, runner.GetObject("GetAvatar"));
			// There is one layer, since Walk, the only state, is on layer 0.
			Assert.Equal(1f, runner.GetFloat("GetLayerCount"));
			Assert.Equal(1f, runner.GetFloat("GetSpeed"));
			// GetPlayingState gives the full-path hash of the playing state.
			Assert.Equal(Animator.StringToHash("Base Layer.Walk"), runner.GetInt("GetPlayingState"));
			Assert.Equal("Walk", runner.GetString("GetCurrentClipName"));
			Assert.Equal(3f, runner.GetVector3("GetVelocity").z, 4);
			// The delta position is one step's move: 3 × 1/60 = 0.05.
			Assert.Equal(0.05f, runner.GetVector3("GetDeltaPosition").z, 4);
			Assert.Equal(Quaternion.identity, runner.GetQuaternion("GetDeltaRotation"));
			Assert.Equal(Vector3.zero, runner.GetVector3("GetAngularVelocity"));
			Assert.Equal(1f, runner.GetFloat("GetHumanScale"));
			Assert.Equal(0f, runner.GetFloat("GetGravityWeight") + runner.GetFloat("GetPivotWeight") + runner.GetFloat("GetLeftFeetBottomHeight") + runner.GetFloat("GetRightFeetBottomHeight"));
			Assert.Equal(Vector3.zero, runner.GetVector3("GetPivotPosition"));
		}

		[Fact]
		public void MatchTargetMovesTheRootAtTheTargetTimeAndCanBeInterrupted()
		{
			AssetBuilder asset = new AssetBuilder("Match");
			State match = asset.State("Match");
			Act<Anim.SetApplyRootMotion>(asset, match, "applyRootMotion", (BoolParameter)true);
			// The root is matched to (4, 5, 6) with position weights (1, 0, 1), so it keeps its
			// own y of 0, and it is turned 90 degrees in yaw. The match spans normalized time 0 to
			// 0.5 of the 1-second Climb clip.
			Act<Anim.MatchTarget>(asset, match, "bodyPart", AvatarTarget.Root, "matchPosition", (Vector3Parameter)new Vector3(4, 5, 6),
				"matchRotation", (QuaternionParameter)Quaternion.Euler(0, 90, 0), "positionWeight", (Vector3Parameter)new Vector3(1, 0, 1),
				"rotationWeight", (FloatParameter)1f, "startNormalizedTime", (FloatParameter)0f, "targetNormalizedTime", (FloatParameter)0.5f);
			Act<Anim.InterruptMatchTarget>(asset, asset.State("Interrupt"), "completeMatch", (BoolParameter)false);
			Animator animator = Run(asset, out GameObjectRuntime runner, AnimState("Base Layer.Climb"));

			PlayerLoop.Step(20);
			Assert.True(animator.isMatchingTarget);
			// Twenty steps are a third of the clip, before the target time: a match is under way,
			// yet the root has not moved.
			Assert.Equal(Vector3.zero, runner.transform.position);
			PlayerLoop.Step(12);
			// Twelve more steps make 32/60, past 0.5, and the root stands on the weighted target,
			// with x and z from it and y still 0.
			Assert.Equal(new Vector3(4, 0, 6), runner.transform.position);
			Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 0), runner.transform.rotation) < 0.01f);
			// Called again after its start, the match waits for the next loop, until interrupted.
			Assert.True(animator.isMatchingTarget);
			runner.Play("Interrupt");
			Assert.False(animator.isMatchingTarget);
		}

		[Fact]
		public void ConditionsCheckTransitionsAndAnimatorProperties()
		{
			AssetBuilder asset = new AssetBuilder("Conditions");
			State wait = asset.State("Wait");
			// Wait fades to Run on entry. The first transition's IsInTransition is given no value,
			// and it fires while that fade runs.
			Act<Anim.CrossFade>(asset, wait, "stateName", (StringParameter)"Run", "transitionDuration", (FloatParameter)0.5f);
			State fading = asset.State("Fading");
			State faded = asset.State("Faded");
			State human = asset.State("Human");
			When<Cond.IsInTransition>(asset, asset.Transition(wait, fading));
			// The second transition waits for isInTransition to be false, that is, for the fade to
			// end.
			When<Cond.IsInTransition>(asset, asset.Transition(fading, faded), "isInTransition", (BoolParameter)false);
			Transition toHuman = asset.Transition(faded, human);
			// Faded to Human needs all of these conditions at once; two of them expect false and
			// the rest keep their defaults.
			When<Cond.IsHuman>(asset, toHuman);
			When<Cond.HasRootMotion>(asset, toHuman);
			When<Cond.IsOptimizable>(asset, toHuman);
			When<Cond.HasTransformHierarchy>(asset, toHuman);
			When<Cond.IsInitialized>(asset, toHuman);
			When<Cond.HasBoundPlayables>(asset, toHuman);
			When<Cond.LayersAffectMassCenter>(asset, toHuman, "layersAffectMassCenter", (BoolParameter)false);
			When<Cond.IsMatchingTarget>(asset, toHuman, "isMatchingTarget", (BoolParameter)false);
			Animator animator = Run(asset, out GameObjectRuntime runner, AnimState("Base Layer.Idle"), AnimState("Base Layer.Run"));

			PlayerLoop.Step(2);
			Assert.Equal("Fading", runner.Runtime.State.UniqueName);
			PlayerLoop.Step(30);
			Assert.Equal("Faded", runner.Runtime.State.UniqueName);
			PlayerLoop.Step();
			// Setting a human avatar is the only change before the next step, so IsHuman is the
			// condition that held this transition back.
			Assert.Equal("Faded", runner.Runtime.State.UniqueName);
			Avatar avatar = new Avatar();
			AssetBuilder.Set(avatar, "m_IsHuman", true);
			animator.avatar = avatar;
			PlayerLoop.Step();
			Assert.Equal("Human", runner.Runtime.State.UniqueName);
		}

		[Fact]
		public void CycleOffsetAndInverseKinematicLimb()
		{
			GameObject body = new GameObject("Body");
			// Components are added and set up while the body is inactive. The cycle offset shows
			// up on activation, before any step.
			body.SetActive(false);
			Animator animator = body.AddComponent<Animator>();
			CycleOffset cycle = body.AddComponent<CycleOffset>();
			AssetBuilder.Set(cycle, "offsetParameter", "Cycle");
			AssetBuilder.Set(cycle, "offset", 0.3f);

			// The bones run along their local -x axis; the elbow bends toward the elbow weight.
			Transform upper = new GameObject("Upper").transform;
			upper.parent = body.transform;
			Transform forearm = new GameObject("Forearm").transform;
			forearm.parent = upper;
			forearm.localPosition = Vector3.left;
			Transform wrist = new GameObject("Wrist").transform;
			wrist.parent = forearm;
			// The upper arm and the forearm are each 1 long along -x, so the wrist reaches at most
			// 2 from the upper arm at the origin.
			wrist.localPosition = Vector3.left;
			Transform target = new GameObject("Target").transform;
			// (1, 1, 0.2) is √2.04 ≈ 1.43 from the origin, within the reach of 2.
			target.position = new Vector3(1f, 1f, 0.2f);
			Transform elbow = new GameObject("Elbow").transform;
			elbow.position = new Vector3(0, 0, 2);
			InverseKinematicLimb limb = body.AddComponent<InverseKinematicLimb>();
			AssetBuilder.Set(limb, "upperArm", upper);
			AssetBuilder.Set(limb, "forearm", forearm);
			AssetBuilder.Set(limb, "wrist", wrist);
			AssetBuilder.Set(limb, "elbowWeight", elbow);
			limb.Target = target;
			body.SetActive(true);
			Assert.Equal(0.3f, animator.GetFloat(Animator.StringToHash("Cycle")));

			PlayerLoop.Step();
			Assert.True(Vector3.Distance(target.position, wrist.position) < 1e-4f);
			// Out of reach: the limb stretches straight toward the target.
			target.position = new Vector3(0, 6, 0);
			PlayerLoop.Step();
			// (0, 6, 0) is 6 away, beyond the reach of 2, so the wrist ends 2 along that
			// direction.
			Assert.True(Vector3.Distance(new Vector3(0, 2, 0), wrist.position) < 1e-4f);
			// With an offset the wrist aims at the target moved by the wrist's offset from it.
			Transform grip = new GameObject("Grip").transform;
			grip.parent = wrist;
			// The grip hangs 0.5 past the wrist along the bones' -x axis.
			grip.localPosition = new Vector3(-0.5f, 0, 0);
			AssetBuilder.Set(limb, "offset", grip);
			target.position = new Vector3(1f, 1f, 0.2f);
			// aim is taken from the wrist and the grip as they stand before the step.
			Vector3 aim = target.position + (wrist.position - grip.position);
			PlayerLoop.Step();
			Assert.True(Vector3.Distance(aim, wrist.position) < 1e-4f);
		}

		/// <summary>
		/// Behaviours come from CreateInstance and get their fields from name/value pairs, as in
		/// Fields but with no gameObject reference.
		/// </summary>
		static T NewBehaviour<T>(params object[] fields) where T : StateMachineBehaviour
		{
			T behaviour = ScriptableObject.CreateInstance<T>();
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(behaviour, (string)fields[i], fields[i + 1]);
			return behaviour;
		}

		static TriggerProbability Chance(string name, float weight) => new TriggerProbability { name = name, probabilityCoefficient = weight };

		static AnimatorParameter Value(string name, AnimatorControllerParameterType type, bool enable = false, float floatValue = 0f, int intValue = 0)
		{
			return new AnimatorParameter { name = name, type = type, enable = enable, floatValue = floatValue, intValue = intValue };
		}

		[Fact]
		public void StateMachineBehavioursPickTriggersSetParametersAndInstantiate()
		{
			GameObject spark = new GameObject("Spark");
			GameObject body = new GameObject("Body");
			body.SetActive(false);
			// Pick is listed first, so it plays once the body is active; its weights of 0, 1 and 0
			// leave B as the only possible trigger.
			Animator animator = AddAnimator(body,
				AnimState("Base Layer.Pick", behaviours: NewBehaviour<RandomTriggerBehaviour>("possibleTriggers", new[] { Chance("A", 0f), Chance("B", 1f), Chance("C", 0f) })),
				AnimState("Base Layer.Door", behaviours: NewBehaviour<SetAnimatorParameterBehaviour>(
					"onEnterParameters", new[] { Value("Open", AnimatorControllerParameterType.Bool, true), Value("F", AnimatorControllerParameterType.Float, floatValue: 2.5f),
						Value("I", AnimatorControllerParameterType.Int, intValue: 4), Value("T", AnimatorControllerParameterType.Trigger, true) },
					"onExitParameters", new[] { Value("Open", AnimatorControllerParameterType.Bool), Value("T", AnimatorControllerParameterType.Trigger) })),
				AnimState("Base Layer.Spawn", behaviours: NewBehaviour<elbeRo.Animation.Animator.StateMachineBehaviours.GameObject.Instantiate>(
					"gameObject", spark, "usePool", false, "useLimb", true, "limb", AvatarIKGoal.RightHand)));
			// One step while the body is inactive, then one after activating it, before the
			// triggers are checked.
			PlayerLoop.Step();
			body.SetActive(true);
			PlayerLoop.Step();
			Assert.Equal(new[] { false, true, false }, new[] { "A", "B", "C" }.Select(n => animator.GetBool(Animator.StringToHash(n))));

			animator.Play("Door");
			PlayerLoop.Step();
			Assert.True(animator.GetBool(Animator.StringToHash("Open")) && animator.GetBool(Animator.StringToHash("T")));
			Assert.Equal(2.5f, animator.GetFloat(Animator.StringToHash("F")));
			Assert.Equal(4, animator.GetInteger(Animator.StringToHash("I")));

			// The IK position is set before Spawn, whose Instantiate (useLimb on the right hand)
			// places the copy there.
			animator.SetIKPosition(AvatarIKGoal.RightHand, new Vector3(1, 2, 3));
			animator.Play("Spawn");
			PlayerLoop.Step();
			// Leaving Door ran its on-exit list, which cleared both Open and T.
			Assert.False(animator.GetBool(Animator.StringToHash("Open")) || animator.GetBool(Animator.StringToHash("T")));
			// The copy is the body's first child, named after the original with " (Clone)".
			Transform instance = body.transform.GetChild(0);
			Assert.Equal("Spark (Clone)", instance.name);
			Assert.Equal(new Vector3(1, 2, 3), instance.position);

			animator.Play("Pick");
			PlayerLoop.Step();
			// Assert.False uses the Object conversion to bool, which is false once leaving Spawn
			// has destroyed the copy.
			Assert.False(instance);
		}

		[Fact]
		public void RandomTriggerPicksByWeight()
		{
			GameObject body = new GameObject("Body");
			// With weights 1, 0 and 3, A should get a quarter of the picks, B none and C three
			// quarters.
			Animator animator = AddAnimator(body, AnimState("Base Layer.Idle"),
				AnimState("Base Layer.Pick", behaviours: NewBehaviour<RandomTriggerBehaviour>("possibleTriggers", new[] { Chance("A", 1f), Chance("B", 0f), Chance("C", 3f) })));
			// A fixed seed makes the 400 rounds pick the same triggers on every run.
			UnityEngine.Random.InitState(7);
			PlayerLoop.Step();
			int[] counts = new int[3];
			int[] hashes = { Animator.StringToHash("A"), Animator.StringToHash("B"), Animator.StringToHash("C") };
			for (int i = 0; i < 400; i++)
			{
				// Even rounds enter Pick and odd rounds Idle, so Pick is entered fresh 200 times.
				animator.Play(i % 2 == 0 ? "Pick" : "Idle");
				PlayerLoop.Step();
				for (int k = 0; k < 3; k++)
				{
					if (animator.GetBool(hashes[k])) counts[k]++;
					// Each trigger is reset after it is counted, so it is not counted again in a
					// later round.
					animator.ResetTrigger(hashes[k]);
				}
			}
			// Each entry sets exactly one trigger, so the three counts add up to 200.
			Assert.Equal(200, counts[0] + counts[1] + counts[2]);
			Assert.Equal(0, counts[1]);
			// A expects 200 / 4 = 50; the range of 30 to 70 leaves room for chance.
			Assert.InRange(counts[0], 30, 70);
		}
	}
}
