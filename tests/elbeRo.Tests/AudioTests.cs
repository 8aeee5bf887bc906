/*
 * Tests for the audio layer, run against the engine harness that EngineTest supplies. Each test
 * builds AudioObject assets in code and plays them through AudioManager, AudioObjectSource
 * components or state-machine actions. It then advances simulated time with PlayerLoop.Step and
 * checks the resulting AudioSource state, the recycle callbacks and where the played object ends
 * up. Clips run at 1000 samples a second, so each clip's length in seconds is set directly by its
 * sample count.
 */
using System.Collections.Generic;
using elbeRo.Audio;
using elbeRo.General;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.GameObjectStateMachine.Transitions;
using elbeRo.Pooling;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Audio;
using elbeRo.StateMachine.Conditions.Audio;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace elbeRo.Tests
{
	public class AudioTests : EngineTest
	{
		// Clips of 1000 samples a second.
		static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

		/// <summary>
		/// The defaults give full volume, unchanged pitch, no fade-out and a weight of 1, so a test
		/// names only the setting it checks.
		/// </summary>
		static AudioObjectClip Entry(AudioClip clip, float volume = 1f, float pitch = 1f, float fadeOut = 0f, float probability = 1f)
		{
			return new AudioObjectClip { clip = clip, volume = volume, pitch = pitch, fadeOut = fadeOut, probability = probability };
		}

		/// <summary>
		/// Makes an AudioObject in memory rather than loading an asset, and writes its category and
		/// clip list with AssetBuilder.Set by field name. The object is returned so other fields
		/// can be set in the same way.
		/// </summary>
		static AudioObject Sound(CategoryType category, params AudioObjectClip[] clips)
		{
			AudioObject sound = ScriptableObject.CreateInstance<AudioObject>();
			AssetBuilder.Set(sound, "categoryType", category);
			return AssetBuilder.Set(sound, "audioClips", clips);
		}

		/// <summary>
		/// The AudioSource that sits on the same GameObject as the played component; the tests read
		/// clip, volume, pitch, time and mute from it.
		/// </summary>
		static AudioSource Source(AudioObjectComponent audio) => audio.GetComponent<AudioSource>();

		[Fact]
		public void ManagerPlaysAtATransform_ClipVolumeAndPitchReachTheSource_EndsIntoThePool()
		{
			AudioClip beep = Clip("beep", 0.5f);
			AudioObject sound = Sound(CategoryType.Sfx, Entry(beep, volume: 0.8f, pitch: 1.5f));
			AssetBuilder.Set(sound, "volume", 0.5f);
			GameObject speaker = new GameObject("Speaker");
			speaker.transform.position = new Vector3(3f, 0f, 0f);
			PlayerLoop.Step();

			AudioObjectComponent audio = AudioManager.Play(sound, speaker.transform);
			List<AudioObjectComponent> recycled = new List<AudioObjectComponent>();
			audio.OnRecycled += recycled.Add;
			Assert.Same(speaker.transform, audio.transform.parent);
			Assert.Equal(new Vector3(3f, 0f, 0f), audio.transform.position);
			Assert.Same(beep, Source(audio).clip);
			// The source volume is the entry volume times the object volume: 0.8 × 0.5 = 0.4.
			Assert.Equal(0.4f, Source(audio).volume, 4);
			Assert.Equal(1.5f, Source(audio).pitch);

			PlayerLoop.Step(0.3f);
			Assert.True(audio.IsPlaying);
			Assert.Equal(0.3f, Source(audio).time, 4);
			// 0.3 + 0.3 = 0.6 seconds is past the 0.5 second clip, so playback has ended and the
			// component has been recycled and deactivated.
			PlayerLoop.Step(0.3f);
			Assert.False(audio.IsPlaying);
			Assert.Equal(new[] { audio }, recycled);
			Assert.False(audio.gameObject.activeSelf);

			// Playing again hands back the same recycled component. With no parent transform
			// given, it goes under the manager's own transform.
			Assert.Same(audio, AudioManager.Play(sound, null));
			Assert.Same(AudioManager.Instance.transform, audio.transform.parent);
			Assert.True(audio.IsPlaying);
		}

		[Fact]
		public void PlayingAtAPooledObject_LeavesItForTheAudioPoolWhenItIsReturned()
		{
			AudioObject sound = Sound(CategoryType.Sfx, Entry(Clip("creak", 5f)));
			GameObject crate = GameObjectPool.Instantiate(new GameObject("Crate"), null);
			PlayerLoop.Step();
			AudioObjectComponent audio = AudioManager.Play(sound, crate.transform);
			int recycled = 0;
			audio.OnRecycled += a => recycled++;

			// Returning the crate to its pool recycles the sound attached to it exactly once and
			// detaches it, so the next Play can reuse it.
			GameObjectPool.ReturnToPool(crate);
			Assert.Equal(1, recycled);
			Assert.Null(audio.transform.parent);
			Assert.False(audio.IsPlaying);
			Assert.Same(audio, AudioManager.Play(sound, null));
		}

		[Fact]
		public void AudioObjectSource_PlaysOnEnable_PausesWhileDisabled_ResumesAndStopsTheLastOnPlay()
		{
			AudioObject sound = Sound(CategoryType.Sfx, Entry(Clip("hum", 1f)));
			GameObject owner = new GameObject("Owner");
			// The owner starts inactive, so play-on-awake only fires when it is activated below.
			owner.SetActive(false);
			AudioObjectSource source = owner.AddComponent<AudioObjectSource>();
			source.audioObject = sound;
			source.playOnAwake = true;
			source.threeD = true;
			PlayerLoop.Step();
			owner.SetActive(true);

			AudioObjectComponent audio = owner.GetComponentInChildren<AudioObjectComponent>();
			Assert.True(audio.IsPlaying);
			PlayerLoop.Step(0.25f);
			owner.SetActive(false);
			Assert.True(audio.IsPaused);
			// Two seconds pass while the owner is disabled, yet the clip time stays at 0.25, so
			// the sound was paused and not left running.
			PlayerLoop.Step(2f);
			owner.SetActive(true);
			Assert.True(audio.IsPlaying);
			Assert.Equal(0.25f, Source(audio).time, 4);

			int recycled = 0;
			audio.OnRecycled += a => recycled++;
			// Playing the source again recycles the current component and starts a fresh one from
			// time zero, so the child must be looked up again.
			source.Play();
			Assert.Equal(1, recycled);
			audio = owner.GetComponentInChildren<AudioObjectComponent>();
			Assert.True(audio.IsPlaying);
			Assert.Equal(0f, Source(audio).time);
		}

		[Fact]
		public void Categories_MuteIsKeptAcrossRestarts_DuckingFollowsTheCurve()
		{
			AudioObject sfx = Sound(CategoryType.Sfx, Entry(Clip("shot", 5f)));
			AudioObject music = Sound(CategoryType.Music, Entry(Clip("song", 5f)));
			PlayerLoop.Step();
			AudioObjectComponent shot = AudioManager.Play(sfx, null);
			AudioObjectComponent song = AudioManager.Play(music, null);

			// Muting sets the source's mute flag and leaves its volume at 1. Ducking applies only
			// to the music category.
			AudioManager.Mute(AudioManager.sfxCategoryId, true);
			AudioManager.Instance.DuckCategory(AudioManager.musicCategoryId, new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0.2f), new Keyframe(1f, 1f)));
			// 0.5 seconds into the duck the curve reads 0.2. The zero-length step lets the manager
			// apply that value before the check.
			PlayerLoop.Step(0.5f);
			PlayerLoop.Step(0f);
			Assert.True(Source(shot).mute);
			Assert.Equal(1f, Source(shot).volume);
			Assert.False(Source(song).mute);
			Assert.Equal(0.2f, Source(song).volume, 4);
			// 0.5 + 0.6 = 1.1 seconds is past the curve's last key at 1, which holds volume 1, so
			// the music is back at full volume.
			PlayerLoop.Step(0.6f);
			PlayerLoop.Step(0f);
			Assert.Equal(1f, Source(song).volume, 4);

			// A restart: a new manager reads the categories' mute back from the player prefs.
			Object.DestroyImmediate(AudioManager.Instance.gameObject);
			// After the manager is destroyed, the first Play brings up a new one. It still mutes
			// Sfx from the stored setting but leaves Music unmuted.
			Assert.True(Source(AudioManager.Play(sfx, null)).mute);
			Assert.False(Source(AudioManager.Play(music, null)).mute);
			AudioManager.Mute(AudioManager.sfxCategoryId, false);
			PlayerLoop.Step();
			Assert.False(Source(AudioManager.Play(sfx, null)).mute);
		}

		[Fact]
		public void ActionsAndConditions_PauseContinueEnableStopMuteDuck()
		{
			AudioObject sound = Sound(CategoryType.Sfx, Entry(Clip("loop", 10f)));
			AssetBuilder asset = new AssetBuilder("Audio");
			// One object parameter carries the played component to every audio action and
			// condition below.
			SerializedParameter audio = asset.Parameter("audio", ParameterType.Object);
			State idle = asset.State("Idle");
			State paused = asset.State("Paused");
			State playing = asset.State("Playing");
			State enable = asset.State("Enable");
			State stop = asset.State("Stop");
			State mute = asset.State("Mute");
			// Idle pauses the sound and moves to Paused once IsPaused holds. Paused continues it
			// and moves to Playing once IsPlaying holds, so each frame step below advances one
			// state.
			AssetBuilder.Set(asset.Condition<IsPaused>(asset.Transition(idle, paused)), "audio", AssetBuilder.Ref<ObjectParameter>(audio));
			AssetBuilder.Set(asset.Condition<IsPlaying>(asset.Transition(paused, playing)), "audio", AssetBuilder.Ref<ObjectParameter>(audio));
			AssetBuilder.Set(asset.Action<PauseAudio>(idle), "audio", AssetBuilder.Ref<ObjectParameter>(audio));
			AssetBuilder.Set(asset.Action<ContinueAudio>(paused), "audio", AssetBuilder.Ref<ObjectParameter>(audio));
			EnableAudio enabler = AssetBuilder.Set(asset.Action<EnableAudio>(enable), "audio", AssetBuilder.Ref<ObjectParameter>(audio));
			// The bool parameter "on" starts false, so entering Enable first pauses the sound.
			// Setting it true resumes playback on the next step.
			AssetBuilder.Set(enabler, "enable", AssetBuilder.Ref<BoolParameter>(asset.Parameter("on", ParameterType.Bool)));
			AssetBuilder.Set(asset.Action<StopAudio>(stop), "audio", AssetBuilder.Ref<ObjectParameter>(audio));
			// The Mute state carries both a mute action and a duck action on Sfx. The duck curve
			// has a single key, so it holds volume at 0.5 at every time.
			AssetBuilder.Set(AssetBuilder.Set(asset.Action<MuteCategory>(mute), "category", "Sfx"), "mute", true);
			DuckCategory duck = AssetBuilder.Set(asset.Action<DuckCategory>(mute), "category", "Sfx");
			AssetBuilder.Set(duck, "duckingCurve", new AnimationCurve(new Keyframe(0f, 0.5f)));

			AudioObjectComponent component = null;
			// The spawn callback plays the sound first, so the component exists before it is
			// stored in the "audio" parameter.
			GameObjectRuntime runner = Spawn(asset.Controller, false, r => component = AudioManager.Play(sound, null));
			runner.SetObject("audio", component);
			runner.Play("Idle");
			Assert.True(component.IsPaused);
			PlayerLoop.Step();
			Assert.Equal("Paused", runner.Runtime.State.UniqueName);
			PlayerLoop.Step();
			Assert.Equal("Playing", runner.Runtime.State.UniqueName);
			Assert.True(component.IsPlaying);

			runner.Play("Enable");
			Assert.True(component.IsPaused);
			runner.SetBool("on", true);
			PlayerLoop.Step();
			Assert.True(component.IsPlaying);

			runner.Play("Mute");
			PlayerLoop.Step(2);
			Assert.True(Source(component).mute);
			Assert.Equal(0.5f, Source(component).volume);

			// Stopping recycles the component at once: it is no longer playing and its GameObject
			// is inactive.
			runner.Play("Stop");
			Assert.False(component.IsPlaying);
			Assert.False(component.gameObject.activeSelf);
		}

		[Fact]
		public void AudioObjectSourceActions_PlayPauseContinueStopTheChildSource()
		{
			AudioObject sound = Sound(CategoryType.Sfx, Entry(Clip("one", 10f)));
			AudioObject other = Sound(CategoryType.Sfx, Entry(Clip("two", 10f)));
			AssetBuilder asset = new AssetBuilder("Sources");
			SerializedParameter self = GameObjectActionTests.Self(asset);
			asset.State("Idle");
			State[] states = { asset.State("Play"), asset.State("Pause"), asset.State("Continue"), asset.State("Stop") };
			// The play action is given its own AudioObject, which overrides the one set on the
			// child source, so the clip heard is "two" and not "one".
			AssetBuilder.Set(GameObjectActionTests.On(asset.Action<AudioSourcePlay>(states[0]), self), "audioObject", (ObjectParameter)other);
			GameObjectActionTests.On(asset.Action<AudioSourcePause>(states[1]), self);
			GameObjectActionTests.On(asset.Action<AudioSourceContinue>(states[2]), self);
			GameObjectActionTests.On(asset.Action<AudioSourceStop>(states[3]), self);

			GameObjectRuntime runner = Spawn(asset.Controller, true, r =>
			{
				GameObject child = new GameObject("Speaker");
				child.transform.SetParent(r.transform, false);
				AudioObjectSource source = child.AddComponent<AudioObjectSource>();
				source.audioObject = sound;
				source.threeD = true;
			});
			runner.Play("Play");
			AudioObjectComponent audio = runner.GetComponentInChildren<AudioObjectComponent>();
			Assert.Equal("two", Source(audio).clip.name);
			runner.Play("Pause");
			Assert.True(audio.IsPaused);
			runner.Play("Continue");
			Assert.True(audio.IsPlaying);
			runner.Play("Stop");
			Assert.False(audio.gameObject.activeSelf);
			// After the stop, no AudioObjectComponent is found under the runner any more.
			Assert.Null(runner.GetComponentInChildren<AudioObjectComponent>());
		}

		[Fact]
		public void ClipChoice_RandomByProbabilityWithinTheSet_NotTwiceInARow_InSequenceFromTheFirst()
		{
			// Clip "b" has probability 0 in the random set, so over 40 plays only "a" and "c" may
			// appear.
			AudioObject random = Sound(CategoryType.Sfx, Entry(Clip("a", 1f)), Entry(Clip("b", 1f), probability: 0f), Entry(Clip("c", 1f)));
			AssetBuilder.Set(random, "pickClipType", PickType.Random);
			AudioObject notTwice = Sound(CategoryType.Sfx, Entry(Clip("a", 1f)), Entry(Clip("b", 1f)), Entry(Clip("c", 1f)));
			AssetBuilder.Set(notTwice, "pickClipType", PickType.RandomNotTwice);
			AudioObject sequence = Sound(CategoryType.Sfx, Entry(Clip("a", 1f)), Entry(Clip("b", 1f)), Entry(Clip("c", 1f)));
			AssetBuilder.Set(sequence, "pickClipType", PickType.LoopStartingWithFirst);
			PlayerLoop.Step();

			SortedSet<string> picked = new SortedSet<string>();
			// `last` starts as null, so the first comparison always passes.
			string last = null;
			for (int i = 0; i < 40; i++)
			{
				picked.Add(Source(AudioManager.Play(random, null)).clip.name);
				string now = Source(AudioManager.Play(notTwice, null)).clip.name;
				Assert.NotEqual(last, now);
				last = now;
			}
			Assert.Equal(new[] { "a", "c" }, picked);
			List<string> order = new List<string>();
			// The sequence begins with the first clip and wraps after the last, so four plays give
			// a, b, c, a.
			for (int i = 0; i < 4; i++) order.Add(Source(AudioManager.Play(sequence, null)).clip.name);
			Assert.Equal(new[] { "a", "b", "c", "a" }, order);
		}

		[Fact]
		public void Stop_ImmediatelyOrAfterTheClipsFadeOut_ThenCallsBack()
		{
			AudioObject sound = Sound(CategoryType.Sfx, Entry(Clip("pad", 10f), fadeOut: 0.5f));
			PlayerLoop.Step();
			AudioObjectComponent fading = AudioManager.Play(sound, null);
			AudioObjectComponent cut = AudioManager.Play(sound, null);
			List<AudioObjectComponent> stopped = new List<AudioObjectComponent>();

			// A stop without immediate waits for the clip's 0.5 second fade-out before calling
			// back, while the immediate stop calls back at once.
			fading.Stop(false, stopped.Add);
			cut.Stop(true, stopped.Add);
			Assert.Equal(new[] { cut }, stopped);
			Assert.False(cut.IsPlaying);
			PlayerLoop.Step(0.25f);
			Assert.True(fading.IsPlaying);
			// Halfway through the 0.5 second fade, 0.25 seconds in, the volume is 0.5.
			Assert.Equal(0.5f, Source(fading).volume, 3);
			// 0.25 + 0.3 = 0.55 seconds passes the fade length, so the fading sound stops and is
			// reported second.
			PlayerLoop.Step(0.3f);
			Assert.Equal(new[] { cut, fading }, stopped);
			Assert.False(fading.IsPlaying);
			Assert.False(fading.gameObject.activeSelf);
		}

		[Fact]
		public void LoopTypes_ClipLoops_SequenceOncePlaysEachClipThenEnds()
		{
			AudioObject looped = Sound(CategoryType.Sfx, Entry(Clip("a", 0.5f)));
			AssetBuilder.Set(looped, "loopType", LoopType.Clip);
			AudioObject once = Sound(CategoryType.Sfx, Entry(Clip("a", 0.5f)), Entry(Clip("b", 0.5f)));
			AssetBuilder.Set(once, "loopType", LoopType.SequenceOnce);
			PlayerLoop.Step();
			AudioObjectComponent loop = AudioManager.Play(looped, null);
			AudioObjectComponent sequence = AudioManager.Play(once, null);

			// After 0.8 seconds the looped 0.5 second clip has wrapped once and stands at 0.8 −
			// 0.5 = 0.3. The sequence has finished "a" and is 0.3 seconds into "b".
			PlayerLoop.Step(0.4f);
			PlayerLoop.Step(0.4f);
			Assert.True(loop.IsPlaying);
			Assert.Equal(0.3f, Source(loop).time, 3);
			Assert.True(sequence.IsPlaying);
			Assert.Equal("b", Source(sequence).clip.name);
			// A further 0.6 seconds passes the end of "b" at 1.0 second in total. SequenceOnce
			// then ends and recycles the sound, while the clip loop keeps going.
			PlayerLoop.Step(0.6f);
			Assert.False(sequence.IsPlaying);
			Assert.False(sequence.gameObject.activeSelf);
			Assert.True(loop.IsPlaying);
		}

		[Fact]
		public void PlayRules_SimultaneousLimit_PlaybackInterval_RandomStartPoint_StopOnSceneLoad()
		{
			AudioObject limited = Sound(CategoryType.Sfx, Entry(Clip("a", 0.5f)));
			AssetBuilder.Set(limited, "maxSimultaneousPlaybacks", 1);
			AudioObject spaced = Sound(CategoryType.Sfx, Entry(Clip("b", 5f)));
			AssetBuilder.Set(spaced, "playbackInterval", 0.5f);
			AudioObject music = Sound(CategoryType.Music, Entry(Clip("song", 2f)));
			AssetBuilder.Set(music, "randomStartSample", new MinMaxFloat(0.5f, 0.5f));
			AssetBuilder.Set(music, "stopOnSceneLoad", false);
			SceneManager.RegisterScene("Level");
			PlayerLoop.Step();

			AudioManager.Play(limited, null);
			// With a limit of one playback, a second Play while the first runs returns null.
			Assert.Null(AudioManager.Play(limited, null));
			AudioManager.Play(spaced, null);
			PlayerLoop.Step(0.3f);
			// Only 0.3 seconds have passed, less than the 0.5 second interval, so the second Play
			// is refused.
			Assert.Null(AudioManager.Play(spaced, null));
			PlayerLoop.Step(0.3f);
			// By 0.6 seconds the limited clip of 0.5 seconds has ended and the interval has
			// passed, so both plays succeed.
			AudioObjectComponent again = AudioManager.Play(limited, null), later = AudioManager.Play(spaced, null);
			AudioObjectComponent song = AudioManager.Play(music, null);
			// The random start range is a fraction of the clip, so 0.5 of a 2 second clip starts
			// at 1 second.
			Assert.Equal(1f, Source(song).time, 4);

			// A single-mode scene load stops and deactivates the two sounds left at their default
			// setting. The music set not to stop on scene load keeps playing.
			SceneManager.LoadSceneAsync("Level", LoadSceneMode.Single);
			Assert.Equal(new[] { false, false, true }, new[] { again.gameObject.activeSelf, later.gameObject.activeSelf, song.IsPlaying });
		}

		[Fact]
		public void SourceSettings_FromTheAudioObjectOrTheSourcesOwn_DefaultCustomRolloffFallsToSilenceAtMaxDistance()
		{
			AudioObject sound = Sound(CategoryType.Sfx, Entry(Clip("a", 1f)));
			AssetBuilder.Set(sound, "rolloffMode", AudioRolloffMode.Custom);
			AssetBuilder.Set(sound, "maxDistance", 20f);
			GameObject owner = new GameObject("Owner");
			AudioObjectSource source = owner.AddComponent<AudioObjectSource>();
			source.threeD = true;
			// With its own attributes switched on, the source ignores the AudioObject's max
			// distance of 20 and uses its own, which the assertions expect to be 500.
			AssetBuilder.Set(source, "useCustomAttributes", true);
			AssetBuilder.Set(source, "rolloffMode", AudioRolloffMode.Custom);
			PlayerLoop.Step();

			AudioSource fromObject = Source(AudioManager.Play(sound, null));
			source.Play(sound);
			AudioSource fromSource = Source(owner.GetComponentInChildren<AudioObjectComponent>());
			Assert.Equal(20f, fromObject.maxDistance);
			Assert.Equal(500f, fromSource.maxDistance);
			// Both custom rolloff curves read 0.5 at half the distance.
			Assert.Equal(0.5f, fromObject.GetCustomCurve(AudioSourceCurveType.CustomRolloff).Evaluate(0.5f), 3);
			Assert.Equal(0.5f, fromSource.GetCustomCurve(AudioSourceCurveType.CustomRolloff).Evaluate(0.5f), 3);
		}
	}
}
