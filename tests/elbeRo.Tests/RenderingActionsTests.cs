/*
 * Checks that the camera, material and particle-system actions of the state machine act on the
 * object that runs it. Each test builds a controller asset with AssetBuilder and adds actions to
 * states, setting their serialized fields by name. It then calls Spawn with an edit callback that
 * adds the Unity components those actions need. Results are read from the components, or from
 * parameters that Ref declares on the asset and the actions write into. Assertions placed right
 * after Spawn expect the first state's actions to have run already, while the particle test
 * switches states with runner.Play and advances frames with PlayerLoop.Step.
 */
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using Start;
using UnityEngine;
using Xunit;
using Cam = elbeRo.StateMachine.Actions.Camera;
using Mat = elbeRo.StateMachine.Actions.Material;
using Fx = elbeRo.StateMachine.Actions.ParticleSystem;

namespace elbeRo.Tests
{
	public class RenderingActionsTests : EngineTest
	{
		/// <summary>
		/// Every action here targets the runner's own object by referencing this parameter; the
		/// state machine tests show it resolves to runner.gameObject.
		/// </summary>
		static SerializedParameter Self(AssetBuilder asset)
		{
			return asset.Self;
		}

		// Adds an action to the state and sets its fields by name and value.
		static T Add<T>(AssetBuilder asset, State state, params object[] fields) where T : SerializedAction
		{
			T action = asset.Action<T>(state);
			// Arguments alternate name and value, so ("near", 0.5f) sets the field near; an odd
			// count reads past the array end and a non-string name fails the cast.
			for (int i = 0; i < fields.Length; i += 2) AssetBuilder.Set(action, (string)fields[i], fields[i + 1]);
			return action;
		}

		/// <summary>
		/// Declares a parameter of the given name and type on the asset and returns a T reference
		/// to it, so an action can write its result there and the test can read it back under the
		/// same name.
		/// </summary>
		static T Ref<T>(AssetBuilder asset, string name, ParameterType type) where T : AbstractParameter
		{
			return AssetBuilder.Ref<T>(asset.Parameter(name, type));
		}

		static void AssertNear(Vector3 expected, Vector3 actual)
		{
			// Compares by distance with a 0.001 tolerance, since the projections below work with
			// tan(30°) and a 16:9 aspect and do not give exact floats.
			Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + " but was " + actual);
		}

		[Fact]
		public void CameraActionsSetAndGetClipPlanesFieldOfViewDepthAndMasks()
		{
			AssetBuilder asset = new AssetBuilder("Camera");
			State idle = asset.State("Idle");
			GameObjectParameter self = AssetBuilder.Ref<GameObjectParameter>(Self(asset));
			Add<Cam.SetNear>(asset, idle, "cameraObject", self, "near", (FloatParameter)0.5f);
			Add<Cam.SetFar>(asset, idle, "cameraObject", self, "far", (FloatParameter)200f);
			Add<Cam.SetFOV>(asset, idle, "cameraObject", self, "fov", (FloatParameter)45f);
			Add<Cam.SetDepth>(asset, idle, "cameraObject", self, "depth", (IntParameter)3);
			// A mask of 1 << 4 is 16, only layer 4; the event mask uses 1 << 5, which is 32, so
			// the two values cannot be confused.
			Add<Cam.SetCullingMask>(asset, idle, "cameraObject", self, "cullingMask", (LayerMask)(1 << 4));
			Add<Cam.SetEventMask>(asset, idle, "cameraObject", self, "eventMask", (LayerMask)(1 << 5));
			// These Get actions come after the Set actions, and the asserts at the end expect them
			// to read back the masks just set.
			Add<Cam.GetCullingMask>(asset, idle, "cameraObject", self, "cullingMask", Ref<IntParameter>(asset, "culling", ParameterType.Int));
			Add<Cam.GetEventMask>(asset, idle, "cameraObject", self, "eventMask", Ref<IntParameter>(asset, "events", ParameterType.Int));

			// The edit callback adds the Camera that every action on Self needs before the asserts
			// read it.
			GameObjectRuntime runner = Spawn(asset.Controller, edit: r => r.gameObject.AddComponent<Camera>());
			Camera camera = runner.GetComponent<Camera>();

			// The depth was given as the int 3 and comes back as the float 3 held by Camera.depth,
			// so all four values compare as one float array.
			Assert.Equal(new[] { 0.5f, 200f, 45f, 3f }, new[] { camera.nearClipPlane, camera.farClipPlane, camera.fieldOfView, camera.depth });
			Assert.Equal(1 << 4, camera.cullingMask);
			Assert.Equal(1 << 5, camera.eventMask);
			Assert.Equal(1 << 4, runner.GetInt("culling"));
			Assert.Equal(1 << 5, runner.GetInt("events"));
		}

		[Fact]
		public void CameraActionsConvertPointsAndCastRaysFromTheCameraTransform()
		{
			AssetBuilder asset = new AssetBuilder("Points");
			State idle = asset.State("Idle");
			GameObjectParameter self = AssetBuilder.Ref<GameObjectParameter>(Self(asset));
			// The camera is at (0, 0, -10) looking along +z with a 60 degree field of view on a 1920x1080 screen:
			// at 10 units the view is 2 * tan(30) * 10 = 11.547 high.
			float top = Mathf.Tan(30f * Mathf.Deg2Rad) * 10f;
			Vector3 world = new Vector3(top, top, 0f);
			// The point (top, top, 0) is 10 units ahead, where the half-width is top * 1920/1080,
			// so its viewport x is 0.5 + 0.5 / 1.778 = 0.78125 and its y is 1.
			Add<Cam.WorldToViewportPoint>(asset, idle, "cameraObject", self, "worldPoint", (Vector3Parameter)world,
				"viewportPoint", Ref<Vector3Parameter>(asset, "viewport", ParameterType.Vector3));
			// Here the world point goes in through the field named viewportPoint and the result
			// comes out through worldPoint; 0.78125 * 1920 gives the expected screen x of 1500,
			// and y = 1 gives 1080.
			Add<Cam.WorldToScreenPoint>(asset, idle, "cameraObject", self, "viewportPoint", (Vector3Parameter)world,
				"worldPoint", Ref<Vector3Parameter>(asset, "screen", ParameterType.Vector3));
			// Screen (960, 1080) is the top centre, so 10 units ahead of z = -10 it lands at world
			// (0, top, 0).
			Add<Cam.ScreenToWorldPoint>(asset, idle, "cameraObject", self, "screenPoint", (Vector3Parameter)new Vector3(960f, 1080f, 10f),
				"viewportPoint", Ref<Vector3Parameter>(asset, "fromScreen", ParameterType.Vector3));
			// Viewport y = 0 is the bottom edge; at 20 units the half-height doubles to 2 * top,
			// and z becomes -10 + 20 = 10.
			Add<Cam.ViewportToWorldPoint>(asset, idle, "cameraObject", self, "viewportPoint", (Vector3Parameter)new Vector3(0.5f, 0f, 20f),
				"worldPoint", Ref<Vector3Parameter>(asset, "fromViewport", ParameterType.Vector3));
			// Screen to viewport divides by the screen size: 480 / 1920 = 0.25 and 270 / 1080 =
			// 0.25, with z passed through.
			Add<Cam.ScreenToViewportPoint>(asset, idle, "cameraObject", self, "screenPoint", (Vector3Parameter)new Vector3(480f, 270f, 1f),
				"viewportPoint", Ref<Vector3Parameter>(asset, "screenViewport", ParameterType.Vector3));
			// The inverse case: 0.25 * 1920 = 480 and 0.75 * 1080 = 810.
			Add<Cam.ViewportToScreenPoint>(asset, idle, "cameraObject", self, "viewportPoint", (Vector3Parameter)new Vector3(0.25f, 0.75f, 1f),
				"screenPoint", Ref<Vector3Parameter>(asset, "viewportScreen", ParameterType.Vector3));
			// A ray through the top centre starts on the near plane 0.3 units ahead, where the
			// half-height is 0.3 * tan(30°), which equals top * 0.03 because top is 10 * tan(30°).
			Add<Cam.ViewportPointToRay>(asset, idle, "cameraObject", self, "viewportPoint", (Vector3Parameter)new Vector3(0.5f, 1f, 0f),
				"rayOrigin", Ref<Vector3Parameter>(asset, "origin", ParameterType.Vector3),
				"rayDirection", Ref<Vector3Parameter>(asset, "direction", ParameterType.Vector3));
			// The screen centre gives a ray straight down the view axis, starting at z = -10 + 0.3
			// = -9.7.
			Add<Cam.ScreenPointToRay>(asset, idle, "cameraObject", self, "screenPoint", (Vector3Parameter)new Vector3(960f, 540f, 0f),
				"rayOrigin", Ref<Vector3Parameter>(asset, "screenOrigin", ParameterType.Vector3),
				"rayDirection", Ref<Vector3Parameter>(asset, "screenDirection", ParameterType.Vector3));

			GameObjectRuntime runner = Spawn(asset.Controller, edit: r =>
			{
				r.gameObject.AddComponent<Camera>();
				// Moving the camera to z = -10 puts the world origin 10 units in front of it, the
				// distance the cases above are worked at.
				r.transform.position = new Vector3(0f, 0f, -10f);
			});

			AssertNear(new Vector3(0.5f + 0.5f / (1920f / 1080f), 1f, 10f), runner.GetVector3("viewport"));
			AssertNear(new Vector3(960f + 540f, 1080f, 10f), runner.GetVector3("screen"));
			AssertNear(new Vector3(0f, top, 0f), runner.GetVector3("fromScreen"));
			AssertNear(new Vector3(0f, -2f * top, 10f), runner.GetVector3("fromViewport"));
			AssertNear(new Vector3(0.25f, 0.25f, 1f), runner.GetVector3("screenViewport"));
			AssertNear(new Vector3(480f, 810f, 1f), runner.GetVector3("viewportScreen"));
			// Rays start on the near plane (0.3) and point away from the camera.
			AssertNear(new Vector3(0f, top * 0.03f, -9.7f), runner.GetVector3("origin"));
			// The direction to the top centre at 10 units is the offset (0, top, 10), normalized.
			AssertNear(new Vector3(0f, top, 10f).normalized, runner.GetVector3("direction"));
			AssertNear(new Vector3(0f, 0f, -9.7f), runner.GetVector3("screenOrigin"));
			AssertNear(Vector3.forward, runner.GetVector3("screenDirection"));

			// Turned to look along +x, the point ahead is the viewport's centre.
			runner.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			Camera camera = runner.GetComponent<Camera>();
			// This call goes straight to the Camera rather than through an action; the point is 5
			// units along +x from (0, 0, -10), so its viewport z is 5.
			AssertNear(new Vector3(0.5f, 0.5f, 5f), camera.WorldToViewportPoint(new Vector3(5f, 0f, -10f)));

			// Vector3Extension converts through the deepest camera that renders the layer.
			Camera ui = new GameObject("UI Camera").AddComponent<Camera>();
			// This camera renders only layer 5 (mask 32), so layer 5 resolves to it and layer 0
			// does not.
			ui.cullingMask = 1 << 5;
			// One depth above the first camera makes this the deeper of the two cameras that
			// render layer 5.
			ui.depth = camera.depth + 1f;
			// Placing it at z = -20 makes its viewport result differ from the first camera's, so
			// each assert shows which camera was used.
			ui.transform.position = new Vector3(0f, 0f, -20f);
			Vector3 point = new Vector3(5f, 0f, -10f);
			AssertNear(ui.WorldToViewportPoint(point), elbeRo.Extensions.Vector3Extension.WorldToViewportPoint(point, 5));
			// Layer 0 is outside the UI camera's mask, so the conversion uses the first camera,
			// whose mask this test never changed.
			AssertNear(camera.WorldToViewportPoint(point), elbeRo.Extensions.Vector3Extension.WorldToViewportPoint(point, 0));
		}

		[Fact]
		public void MaterialActionsSetEveryPropertyOnTheRenderersOwnMaterial()
		{
			AssetBuilder asset = new AssetBuilder("Material");
			State idle = asset.State("Idle");
			GameObjectParameter self = AssetBuilder.Ref<GameObjectParameter>(Self(asset));
			Texture texture = new Texture();
			Add<Mat.SetColor>(asset, idle, "gameObject", self, "color", (ColorParameter)Color.red);
			Add<Mat.SetFloat>(asset, idle, "gameObject", self, "propertyName", (StringParameter)"_Glossiness", "value", (FloatParameter)0.25f);
			Add<Mat.SetInt>(asset, idle, "gameObject", self, "propertyName", (StringParameter)"_Mode", "value", (IntParameter)2);
			Add<Mat.SetTexture>(asset, idle, "gameObject", self, "texture", (ObjectParameter)texture);
			Add<Mat.SetTextureOffset>(asset, idle, "gameObject", self, "offset", (Vector2Parameter)new Vector2(0.5f, 0.25f));
			Add<Mat.SetTextureScale>(asset, idle, "gameObject", self, "scale", (Vector2Parameter)new Vector2(2f, 3f));
			Add<Mat.SetVector>(asset, idle, "gameObject", self, "propertyName", (StringParameter)"_Wind", "value", new Vector4(1f, 2f, 3f, 4f));
			// Both renderers start on this material, and it is named so that the instance's name
			// can be checked.
			Material shared = new Material(Shader.Find("Standard")) { name = "Shared" };
			// A second renderer on the same material shows that the actions leave the shared
			// material and its other users alone.
			GameObject other = new GameObject("Other");
			other.AddComponent<MeshRenderer>().sharedMaterial = shared;

			GameObjectRuntime runner = Spawn(asset.Controller, edit: r => r.gameObject.AddComponent<MeshRenderer>().sharedMaterial = shared);
			// The actions moved this renderer onto its own copy, so sharedMaterial now returns
			// that copy instead of shared.
			Material own = runner.GetComponent<Renderer>().sharedMaterial;

			Assert.NotSame(shared, own);
			// A material created through Renderer.material takes the original's name with "
			// (Instance)" appended.
			Assert.Equal("Shared (Instance)", own.name);
			Assert.Equal(Color.red, own.GetColor("_Color"));
			Assert.Equal(0.25f, own.GetFloat("_Glossiness"));
			Assert.Equal(2, own.GetInt("_Mode"));
			Assert.Same(texture, own.mainTexture);
			Assert.Equal(new Vector2(0.5f, 0.25f), own.mainTextureOffset);
			Assert.Equal(new Vector2(2f, 3f), own.mainTextureScale);
			Assert.Equal(new Vector4(1f, 2f, 3f, 4f), own.GetVector("_Wind"));
			// The shared material's colour is still the default, so SetColor reached only the
			// copy.
			Assert.Equal(default(Color), shared.color);
			Assert.Same(shared, other.GetComponent<Renderer>().sharedMaterial);
		}

		[Fact]
		public void MaterialActionOnTheSharedMaterialChangesItForEveryRendererAndMakesNoInstance()
		{
			AssetBuilder asset = new AssetBuilder("Shared");
			State idle = asset.State("Idle");
			// With useSharedMaterial true and materialIndex 1, the action writes into the second
			// shared material itself instead of creating an instance.
			Add<Mat.SetColor>(asset, idle, "gameObject", AssetBuilder.Ref<GameObjectParameter>(Self(asset)), "color", (ColorParameter)Color.green,
				"useSharedMaterial", true, "materialIndex", (IntParameter)1);
			Material first = new Material(Shader.Find("Standard"));
			Material second = new Material(Shader.Find("Standard"));
			GameObject other = new GameObject("Other");
			// The other renderer holds the same two materials, so a change to the shared one
			// reaches it too.
			other.AddComponent<MeshRenderer>().sharedMaterials = new[] { first, second };

			GameObjectRuntime runner = Spawn(asset.Controller, edit: r => r.gameObject.AddComponent<MeshRenderer>().sharedMaterials = new[] { first, second });

			// The renderer still holds the original two objects, so no instance was made.
			Assert.Equal(new[] { first, second }, runner.GetComponent<Renderer>().sharedMaterials);
			Assert.Equal(Color.green, second.color);
			// Reading materials on the other renderer yields copies of its shared materials, and
			// the copy of the changed second one is green too.
			Assert.Equal(Color.green, other.GetComponent<Renderer>().materials[1].color);
			Assert.Equal(default(Color), first.color);
		}

		[Fact]
		public void ParticleSystemActionsPlayPauseSimulateStopClearAndEmission()
		{
			AssetBuilder asset = new AssetBuilder("Particles");
			// Idle comes first and has no actions, so nothing plays at spawn; every other state
			// carries one particle action and is entered with runner.Play.
			asset.State("Idle");
			GameObjectParameter self = AssetBuilder.Ref<GameObjectParameter>(Self(asset));
			Add<Fx.Play>(asset, asset.State("Play"), "gameObject", self, "includeChildren", (BoolParameter)true);
			// Pause runs without children, so the root pauses while the child keeps playing.
			Add<Fx.Pause>(asset, asset.State("Pause"), "gameObject", self, "includeChildren", (BoolParameter)false);
			// Simulate advances 1 second with restart set, so it starts over rather than adding to
			// the particles already alive.
			Add<Fx.Simulate>(asset, asset.State("Simulate"), "gameObject", self, "time", (FloatParameter)1f, "restart", true);
			Add<Fx.Stop>(asset, asset.State("Stop"), "gameObject", self, "includeChildren", (BoolParameter)true);
			Add<Fx.Clear>(asset, asset.State("Clear"), "gameObject", self, "includeChildren", (BoolParameter)true);
			Add<Fx.EnableEmission>(asset, asset.State("NoEmission"), "gameObject", self, "enable", (BoolParameter)false);
			GameObjectRuntime runner = Spawn(asset.Controller, edit: r =>
			{
				// playOnAwake is off on both systems so that the first assert can check that
				// nothing plays before the Play state.
				r.gameObject.AddComponent<ParticleSystem>().playOnAwake = false;
				GameObject child = new GameObject("Child");
				child.transform.SetParent(r.transform);
				child.AddComponent<ParticleSystem>().playOnAwake = false;
			});
			ParticleSystem root = runner.GetComponent<ParticleSystem>();
			ParticleSystem sub = runner.transform.GetChild(0).GetComponent<ParticleSystem>();
			ParticleSystem.Particle[] particles = new ParticleSystem.Particle[100];
			Assert.False(root.isPlaying);

			runner.Play("Play");
			Assert.True(root.isPlaying && sub.isPlaying);
			PlayerLoop.Step(30);
			Assert.Equal(5, root.GetParticles(particles));

			runner.Play("Pause");
			Assert.True(root.isPaused);
			Assert.True(sub.isPlaying);
			PlayerLoop.Step(30);
			// While paused, the count stays at 5 through 30 more frames.
			Assert.Equal(5, root.GetParticles(particles));

			runner.Play("Simulate");
			// The restarted one-second simulation leaves 10 particles, and a simulated system is
			// left paused.
			Assert.Equal(10, root.GetParticles(particles));
			Assert.True(root.isPaused);

			runner.Play("Stop");
			Assert.False(root.isPlaying || sub.isPlaying);
			// Stopping ends emission but keeps the live particles, so the system with its children
			// is still alive.
			Assert.True(root.IsAlive(true));

			runner.Play("Clear");
			Assert.Equal(0, sub.GetParticles(particles));
			// Clear with includeChildren empties the child too, and with no particles left the
			// root is no longer alive.
			Assert.False(root.IsAlive(true));

			runner.Play("NoEmission");
			// The enable field is false, and the asserts expect emission off on both the root and
			// the child.
			Assert.False(root.emission.enabled || sub.emission.enabled);
			runner.Play("Play");
			PlayerLoop.Step(30);
			// Playing again with emission off produces no particles after 30 frames.
			Assert.Equal(0, root.GetParticles(particles));
		}
	}
}
